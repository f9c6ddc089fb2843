// Stand-in for Microsoft.JScript.Eval (missing on Mono): evaluates the script with Jint.
namespace Microsoft.JScript
{
    using System;
    using Microsoft.JScript.Vsa;

    public static class Eval
    {
        /// <summary>
        /// Runs the script and returns the value of its last expression: a string, double, bool,
        /// DBNull.Value for null (as JScript does) or null for undefined. Script errors throw.
        /// </summary>
        public static object JScriptEvaluate(string source, VsaEngine engine)
        {
            lock (engine)
            {
                Jint.Native.JsValue value = engine.Engine.Evaluate(source);
                return value.Type == Jint.Runtime.Types.Null ? DBNull.Value : value.ToObject();
            }
        }
    }
}
