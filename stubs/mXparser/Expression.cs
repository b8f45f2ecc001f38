// Stand-in for mXparser (org.mariuszgromada.math.mxparser): a formula with its arguments,
// constants and user functions. mXparser's operators are rewritten into NCalc's syntax and the
// served NCalc.Core parses and evaluates it; every number is a double, comparisons give 1 or 0,
// and any error gives NaN with the reason in getErrorMessage().
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using NCalc;
using NCalc.Handlers;
using NCalcExpression = NCalc.Expression;

namespace org.mariuszgromada.math.mxparser;

public class Expression
{
    private const ExpressionOptions Options = ExpressionOptions.AllowBooleanCalculation | ExpressionOptions.NoCache;

    /// <summary>An integer literal standing alone (not part of a name or of a decimal number).</summary>
    private static readonly Regex IntegerLiteral = new(@"(?<![\w.])(\d+)(?![\w.])");

    private static readonly Dictionary<string, double> BuiltInConstants = new()
    {
        ["pi"] = Math.PI,
        ["e"] = Math.E,
    };

    /// <summary>
    /// This stub knows only these functions and the constants pi and e; mXparser itself defines
    /// many more, so a formula using any other one fails checkSyntax and gives NaN here.
    /// </summary>
    private static readonly HashSet<string> BuiltInFunctions =
    [
        "if", "sin", "cos", "tan", "sqrt", "abs", "exp", "ln", "log10", "floor", "ceil", "min", "max",
    ];

    private readonly List<PrimitiveElement> elements = [];
    private string expressionString;
    private string errorMessage = "";

    public Expression(string expressionString, params PrimitiveElement[] elements)
    {
        this.expressionString = expressionString;
        this.elements.AddRange(elements);
    }

    public void setExpressionString(string expressionString) => this.expressionString = expressionString;

    public string getExpressionString() => expressionString;

    public void addDefinitions(params PrimitiveElement[] elements) => this.elements.AddRange(elements);

    public string getErrorMessage() => errorMessage;

    /// <summary>
    /// True when the formula parses and every name in it is a known argument, constant or function.
    /// </summary>
    public bool checkSyntax()
    {
        errorMessage = "";
        var expression = CreateNCalcExpression();
        if (expression.HasErrors())
        {
            errorMessage = expression.Error?.Message ?? "syntax error";
            return false;
        }

        foreach (var name in expression.GetParameterNames())
        {
            if (!TryGetValue(name, out _))
            {
                errorMessage = $"unknown argument or constant: {name}";
                return false;
            }
        }

        foreach (var name in expression.GetFunctionNames())
        {
            if (FindFunction(name) == null && !BuiltInFunctions.Contains(name))
            {
                errorMessage = $"unknown function: {name}";
                return false;
            }
        }
        return true;
    }

    public double calculate()
    {
        errorMessage = "";
        try
        {
            var expression = CreateNCalcExpression();
            foreach (var name in expression.GetParameterNames())
            {
                if (!TryGetValue(name, out var value))
                    throw new InvalidOperationException($"unknown argument or constant: {name}");
                expression.Parameters[name] = value;
            }
            expression.EvaluateFunction += (name, args) => args.Result = CallFunction(name, args.Parameters);
            return ToDouble(expression.Evaluate());
        }
        catch (Exception ex)
        {
            errorMessage = ex.Message;
            return double.NaN;
        }
    }

    private NCalcExpression CreateNCalcExpression() =>
        new(ToNCalcSyntax(expressionString), CultureInfo.InvariantCulture) { Options = Options };

    /// <summary>
    /// mXparser's ^ (power), # (modulo), &amp; and | (logical and/or), ~ (not) and ~= (not equal)
    /// become NCalc's **, %, &amp;&amp;, ||, ! and !=; integer literals become double literals so no
    /// step is done in integer arithmetic.
    /// </summary>
    private static string ToNCalcSyntax(string formula)
    {
        var text = new StringBuilder();
        for (int i = 0; i < formula.Length; i++)
        {
            char c = formula[i];
            char next = i + 1 < formula.Length ? formula[i + 1] : '\0';
            switch (c)
            {
                case '^':
                    text.Append("**");
                    break;
                case '#':
                    text.Append('%');
                    break;
                case '&' or '|':
                    text.Append(c).Append(c);
                    if (next == c) i++;
                    break;
                case '~':
                    text.Append('!');
                    break;
                default:
                    text.Append(c);
                    break;
            }
        }
        return IntegerLiteral.Replace(text.ToString(), "$1.0");
    }

    private bool TryGetValue(string name, out double value)
    {
        foreach (var element in elements)
        {
            if (element.Name != name) continue;
            if (element is Argument argument)
            {
                value = argument.getArgumentValue();
                return true;
            }
            if (element is Constant constant)
            {
                value = constant.getConstantValue();
                return true;
            }
        }
        return BuiltInConstants.TryGetValue(name, out value);
    }

    private Function? FindFunction(string name) =>
        elements.OfType<Function>().FirstOrDefault(f => f.getFunctionName() == name);

    private double CallFunction(string name, FunctionData parameters)
    {
        var function = FindFunction(name);
        if (function != null)
            return function.Calculate(EvaluateAll(parameters));

        if (name == "if")
        {
            // Only the chosen branch is evaluated.
            RequireCount(name, parameters, 3);
            double condition = ToDouble(parameters.Evaluate(0));
            if (double.IsNaN(condition)) return double.NaN;
            return ToDouble(parameters.Evaluate(condition != 0 ? 1 : 2));
        }

        var values = EvaluateAll(parameters);
        switch (name)
        {
            case "min" when values.Length > 0:
                return values.Min();
            case "max" when values.Length > 0:
                return values.Max();
        }

        RequireCount(name, parameters, 1);
        double x = values[0];
        return name switch
        {
            "sin" => Math.Sin(x),
            "cos" => Math.Cos(x),
            "tan" => Math.Tan(x),
            "sqrt" => Math.Sqrt(x),
            "abs" => Math.Abs(x),
            "exp" => Math.Exp(x),
            "ln" => Math.Log(x),
            "log10" => Math.Log10(x),
            "floor" => Math.Floor(x),
            "ceil" => Math.Ceiling(x),
            _ => throw new InvalidOperationException($"unknown function: {name}"),
        };
    }

    private static void RequireCount(string name, FunctionData parameters, int count)
    {
        if (!BuiltInFunctions.Contains(name))
            throw new InvalidOperationException($"unknown function: {name}");
        if (parameters.Count != count)
            throw new InvalidOperationException($"{name} expects {count} parameter(s), got {parameters.Count}");
    }

    private static double[] EvaluateAll(FunctionData parameters)
    {
        var values = new double[parameters.Count];
        for (int i = 0; i < values.Length; i++)
            values[i] = ToDouble(parameters.Evaluate(i));
        return values;
    }

    private static double ToDouble(object? value) => value switch
    {
        bool b => b ? 1 : 0,
        null => double.NaN,
        _ => Convert.ToDouble(value, CultureInfo.InvariantCulture),
    };
}
