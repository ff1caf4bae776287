/*
 * XAML markup extension that turns Source, naming an embedded resource, into an ImageSource loaded
 * from this assembly, or null when Source is unset.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace AndonApp
{
    [ContentProperty("Source")]
    public class ImageResourceExtension : IMarkupExtension
    {
        public string Source { set; get; }
        public object ProvideValue(IServiceProvider serviceProvider)
        {
            if (Source == null)
            {
                return null;
            }

            return ImageSource.FromResource(Source, typeof(ImageResourceExtension).Assembly);
        }
    }
}
