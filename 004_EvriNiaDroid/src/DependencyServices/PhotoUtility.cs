using System;
using Android.Graphics;
using Android.Media;
using Java.IO;
using EvriNia.IDependencyServices;
using Stream = System.IO.Stream;

[assembly: Xamarin.Forms.Dependency(typeof(EvriNia.Droid.DependencyServices.PhotoUtility))]
namespace EvriNia.Droid.DependencyServices
{
    /// <summary>
    /// Decodes a photo at reduced size, rotates it to match EXIF orientation 6, and returns it as
    /// JPEG bytes.
    /// </summary>
    class PhotoUtility : IPhotoUtility
    {
        /// <summary>
        /// Caricamento e ridimensionamento immagine
        /// </summary>
        /// <returns>The and resize bitmap.</returns>
        /// <param name="fileName">File name.</param>
        /// <param name="width">Width.</param>
        /// <param name="height">Height.</param>
        public byte[] LoadAndResizeBitmap(string fileName, int width, int height)
        {
            try
            {
                // First we get the the dimensions of the file on disk
                BitmapFactory.Options options = new BitmapFactory.Options { InJustDecodeBounds = true };
                // With InJustDecodeBounds set, only the size is read and no pixels are decoded.
                BitmapFactory.DecodeFile(fileName, options);

                // Next we calculate the ratio that we need to resize the image by
                // in order to fit the requested dimensions.
                int outHeight = options.OutHeight;
                int outWidth = options.OutWidth;
                int inSampleSize = 1;

                if (outHeight > height || outWidth > width)
                {
                    // Uses the short side's ratio, with integer division. For example, a 4000x3000
                    // photo with height 1000 gives 3000/1000 = 3. A ratio under 1 gives 0, which
                    // the decoder treats as 1. A width or height of 0 divides by zero, and the
                    // catch below returns null.
                    inSampleSize = outWidth > outHeight ? outHeight / height : outWidth / width;
                }

                // Now we will load the image and have BitmapFactory resize it for us.
                options.InSampleSize = inSampleSize;
                options.InJustDecodeBounds = false;
                Bitmap resizedBitmap = BitmapFactory.DecodeFile(fileName, options);
                Matrix matrix = new Matrix();
                ExifInterface exif = new ExifInterface(fileName);
                String orientString = exif.GetAttribute(ExifInterface.TagOrientation);

                // Only EXIF orientation 6 (rotated 90 degrees clockwise) is corrected. Every other
                // value is returned unrotated.
                switch(orientString)
                {
                    case "6":
                        matrix.PreRotate(90);
                        resizedBitmap = Bitmap.CreateBitmap(resizedBitmap, 0, 0, resizedBitmap.Width, resizedBitmap.Height, matrix, false);
                        matrix.Dispose();
                        matrix = null;
                        break;
                    case "1":
                        break;
                }

                return FileToByteArray(resizedBitmap);
            }
            catch (Exception ex)
            {
                // Any failure, including an unreadable file, gives null instead of an exception.
                return null;
            }
        }

        private byte[] FileToByteArray(Bitmap ImageStream)
        {
            if (ImageStream != null)
            {
                // The buffer is sized width x height x 4, for example 1000x750 gives 3,000,000
                // bytes. The JPEG fills only the start of it, and only that written part is returned.
                byte[] buffer = new byte[ImageStream.Width * ImageStream.Height * 4]; // Fixed size buffer  
                Stream output = new System.IO.MemoryStream(buffer);

                ImageStream.Compress(Bitmap.CompressFormat.Jpeg, 80, output);

                output.Flush();
                byte[] result = new byte[output.Position];
                Array.Copy(buffer, result, result.Length);
                return result; //you will have imagedata finally in Buffer...
            }
            else { return null; }
        }
    }
}
