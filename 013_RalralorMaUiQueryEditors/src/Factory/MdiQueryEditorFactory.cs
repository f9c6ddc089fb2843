namespace Ralralor.Ma.Ui.QueryEditors.Factory
{
    using Ralralor.Ma.PluginAPI.Factory;
    using Ralralor.Ma.Ui.QueryEditors.Model;

    /// <summary>
    /// Hands the visual query editor to the program, as 006's factory does for the custom one.
    /// </summary>
    public class MdiQueryEditorFactory : QueryEditorFactoryBase
    {
        public MdiQueryEditorFactory()
            : base(new MdiQueryEditor())
        {
        }
    }
}
