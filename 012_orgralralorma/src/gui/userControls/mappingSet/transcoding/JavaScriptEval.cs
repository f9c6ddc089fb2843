using Microsoft.JScript;
using Microsoft.JScript.Vsa;


namespace org.ralralor.ma.gui.userControls.mappingSet.transcoding
{
	/// <summary>
	/// A utility class to evaluate java scripts
	/// </summary>
	public class JavaScriptEval
	{
		/// <summary>
		/// The script engine.
		/// </summary>
		private static readonly VsaEngine _engine = VsaEngine.CreateEngine();

		/// <summary>
		/// A static method used for java script evaluation
		/// </summary>
		/// <param name="jScript">The script</param>
		/// <returns>The type of the script output</returns>
		public static object EvalJScript(string jScript)
		{
		    // Every call evaluates against the one static engine created for the class, so all
		    // calls share that engine.
		    return Eval.JScriptEvaluate(jScript, _engine);
		}
	}
}
