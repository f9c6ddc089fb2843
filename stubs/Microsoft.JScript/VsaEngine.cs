// Stand-in for Microsoft.JScript.Vsa.VsaEngine (missing on Mono): a script engine backed by Jint.
namespace Microsoft.JScript.Vsa
{
    /// <summary>One script engine; globals declared by one evaluation stay for the next.</summary>
    public sealed class VsaEngine
    {
        internal readonly Jint.Engine Engine = new Jint.Engine();

        private VsaEngine()
        {
        }

        public static VsaEngine CreateEngine()
        {
            return new VsaEngine();
        }
    }
}
