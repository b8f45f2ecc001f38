// Stand-in for mXparser (org.mariuszgromada.math.mxparser): a named value that never changes.
namespace org.mariuszgromada.math.mxparser;

public class Constant : PrimitiveElement
{
    private readonly string constantName;
    private readonly double constantValue;

    public Constant(string constantName, double constantValue)
    {
        this.constantName = constantName;
        this.constantValue = constantValue;
    }

    internal override string Name => constantName;

    public string getConstantName() => constantName;

    public double getConstantValue() => constantValue;
}
