/*
 * Partial ResourceDictionary class bound by its XamlFilePath attribute to
 * Resources/Styles/Styles.xaml, whose constructor loads that file's style definitions into the
 * dictionary.
 */
using System.CodeDom.Compiler;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;

namespace __XamlGeneratedCode__
{
    [global::Microsoft.Maui.Controls.Xaml.XamlFilePathAttribute("Resources/Styles/Styles.xaml")]
    [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
    [global::Microsoft.Maui.Controls.Xaml.XamlCompilation(global::Microsoft.Maui.Controls.Xaml.XamlCompilationOptions.Compile)]
    public partial class __Type1B07C1A911262C78: global::Microsoft.Maui.Controls.ResourceDictionary
    {
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Maui.Controls.SourceGen", "1.0.0.0")]
        public __Type1B07C1A911262C78()
        {
            // Fills the dictionary at construction, so the styles exist as soon as an instance is
            // created or merged.
            this.InitializeComponent();
        }
    }
}
