// Stand-in for mXparser (org.mariuszgromada.math.mxparser): a named value that a formula reads,
// changed between evaluations with setArgumentValue.
namespace org.mariuszgromada.math.mxparser;

public class Argument : PrimitiveElement
{
    private readonly string argumentName;
    private double argumentValue;

    public Argument(string argumentName, double argumentValue)
    {
        this.argumentName = argumentName;
        this.argumentValue = argumentValue;
    }

    internal override string Name => argumentName;

    public string getArgumentName() => argumentName;

    public double getArgumentValue() => argumentValue;

    public void setArgumentValue(double argumentValue) => this.argumentValue = argumentValue;
}
