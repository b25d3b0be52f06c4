using System.IO;
using System.Reflection;
using System.Drawing;
namespace Sage.Windows.Forms.CRE.AccountsReceivable{
    /// <summary>
    /// An interface to common Presentation Layer elements such as product graphics.
    /// </summary>
	public sealed class PresentationElements
	{
        /// <summary>
        /// Creates an Image instance for the product splash screen.
        /// </summary>
        public static System.Drawing.Image ApplicationImage
        {
            // Every read creates a new Image, which the caller owns and should dispose.
            get
            {
                // Get the current assembly.
                Assembly executingAssemblyInstance = Assembly.GetExecutingAssembly();

                // Search the assembly's manifest to see if a copy of the product splash screen art is embedded.
                if (null != executingAssemblyInstance)
                {
                    // The name must match the default namespace, folder and file name of the
                    // embedded resource. A mismatch returns a null stream.
                    Stream imageStream =
                        executingAssemblyInstance.GetManifestResourceStream(
                        "Sage.Windows.Forms.CRE.AccountsReceivable.Resources.AccountsReceivable.jpg");


                    // The stream is not disposed, because Image.FromStream needs it to stay open
                    // for the life of the image.
                    if (imageStream != null)
                    {
                        // Create an Image instance from the embedded resource.
                        return Image.FromStream(imageStream);
                    }
                }

                // Callers must allow for a null image.
                return null;
            }
        }
		private PresentationElements(){}
	}
}
