/*
 * Contract for a cloneable function computed over any number of values.
 */
namespace org.mariuszgromada.math.mxparser;

[CLSCompliant(true)]
public interface FunctionExtensionVariadic
{
    double calculate(params double[] parameters);

    FunctionExtensionVariadic clone();
}
