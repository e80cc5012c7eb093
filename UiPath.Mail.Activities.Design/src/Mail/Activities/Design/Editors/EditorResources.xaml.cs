/*
 * Loads the editor resource dictionary from XAML and hands out one shared instance, created on the
 * first GetResources call and reused afterwards.
 */
namespace UiPath.Mail.Activities.Design.Editors
{
    using System.Windows;

    public partial class EditorResources
    {
        private static ResourceDictionary s_resources;

        public EditorResources()
        {
            InitializeComponent();
        }

        internal static ResourceDictionary GetResources()
        {
            if (s_resources == null)
            {
                s_resources = new EditorResources();
            }

            return s_resources;
        }
    }
}
