// Stand-in for mXparser (org.mariuszgromada.math.mxparser): the project's FunctionExtension
// interfaces are marked CLS-compliant, which needs the assembly to say so.
[assembly: CLSCompliant(true)]
