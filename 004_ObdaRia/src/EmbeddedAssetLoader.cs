/*
 * Loads images and icons embedded as manifest resources in the running assembly, returning null
 * instead of throwing when the name is blank, the resource is absent or its data can't be decoded.
 * Each method disposes the resource stream before returning, so the result is a standalone object
 * that the caller owns and should dispose.
 */
using System;
using System.Reflection;
using System.IO;
using System.Drawing;

namespace ObdaRia
{
    internal static class EmbeddedAssetLoader
    {
        internal static Bitmap LoadBitmap(string resourceName)
        {
            try
            {
                var assembly = Assembly.GetExecutingAssembly();
                if (string.IsNullOrWhiteSpace(resourceName))
                {
                    return null;
                }

                using (Stream stream = assembly.GetManifestResourceStream(resourceName))
                {
                    if (stream == null)
                    {
                        return null;
                    }

                    using (Image image = Image.FromStream(stream))
                    {
                        // The copy is needed because an Image read from a stream depends on that
                        // stream, which the using blocks dispose as soon as this method returns.
                        return new Bitmap(image);
                    }
                }
            }
            catch
            {
                return null;
            }
        }

        internal static Icon LoadIcon(string resourceName)
        {
            try
            {
                var assembly = Assembly.GetExecutingAssembly();
                if (string.IsNullOrWhiteSpace(resourceName))
                {
                    return null;
                }

                using (Stream stream = assembly.GetManifestResourceStream(resourceName))
                {
                    if (stream == null)
                    {
                        return null;
                    }

                    using (MemoryStream buffer = new MemoryStream())
                    {
                        stream.CopyTo(buffer);
                        // Rewinding is needed because CopyTo leaves the position at the end, and
                        // Icon reads from the current position.
                        buffer.Position = 0;
                        return new Icon(buffer);
                    }
                }
            }
            catch
            {
                return null;
            }
        }
    }
}
