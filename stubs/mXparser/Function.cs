// Stand-in for mXparser (org.mariuszgromada.math.mxparser): a user function whose body is the
// project's own FunctionExtension (fixed parameter count) or FunctionExtensionVariadic.
namespace org.mariuszgromada.math.mxparser;

public class Function : PrimitiveElement
{
    private readonly string functionName;
    private readonly FunctionExtension? extension;
    private readonly FunctionExtensionVariadic? variadicExtension;

    public Function(string functionName, FunctionExtension functionExtension)
    {
        this.functionName = functionName;
        extension = functionExtension;
    }

    public Function(string functionName, FunctionExtensionVariadic functionExtensionVariadic)
    {
        this.functionName = functionName;
        variadicExtension = functionExtensionVariadic;
    }

    internal override string Name => functionName;

    public string getFunctionName() => functionName;

    /// <summary>
    /// A fixed-count function is handed its parameters one by one, in order, through
    /// setParameterValue and then asked to calculate; a wrong count is an error, as in mXparser.
    /// </summary>
    internal double Calculate(double[] parameters)
    {
        if (variadicExtension != null)
            return variadicExtension.calculate(parameters);

        if (parameters.Length != extension!.getParametersNumber())
            throw new InvalidOperationException(
                $"{functionName} expects {extension.getParametersNumber()} parameter(s), got {parameters.Length}");

        for (int i = 0; i < parameters.Length; i++)
            extension.setParameterValue(i, parameters[i]);
        return extension.calculate();
    }
}
