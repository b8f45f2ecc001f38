// Stand-in for mXparser (org.mariuszgromada.math.mxparser): the common base of the things an
// Expression can be given (arguments, constants, functions).
namespace org.mariuszgromada.math.mxparser;

public abstract class PrimitiveElement
{
    internal abstract string Name { get; }
}
