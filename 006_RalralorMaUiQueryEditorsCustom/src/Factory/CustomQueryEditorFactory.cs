/*
 * Builds a factory whose base is given a new CustomSqlQuery editor model at construction.
 */
namespace Ralralor.Ma.Ui.QueryEditors.Custom.Factory
{
    using Ralralor.Ma.PluginAPI.Factory;
    using Ralralor.Ma.Ui.QueryEditors.Custom.Model;

    public class CustomQueryEditorFactory : QueryEditorFactoryBase
    {
        public CustomQueryEditorFactory()
            : base(new CustomSqlQuery())
        {
        }
    }
}
