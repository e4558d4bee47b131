/*
 * Takes a photo with the rear camera through the Media plugin and returns its bytes. TakePicture
 * drives the flow and starts with CaptureImage. On Android, it then reads the JPEG header
 * dimensions and has the platform IPhotoUtility reload the file at half size. Other platforms copy
 * the captured stream unchanged through FileToByteArray. An empty capture result or any exception
 * gives null.
 */
using Plugin.Media;
using System;
using System.IO;
using System.Threading.Tasks;
using EvriNia.IDependencyServices;
using Plugin.Media.Abstractions;
using Xamarin.Forms;
using ExifLib;
using FFImageLoading;
using FFImageLoading.Forms;
using FFImageLoading.Work;
using FFImageLoading.Transformations;


namespace EvriNia.ServiceImplemetation
{
    public class CameraFeatures
    {
        readonly TaskScheduler scheduler = TaskScheduler.FromCurrentSynchronizationContext();

        public async Task<byte[]> TakePicture()
        {
            try
            {
                MediaFile file = await CaptureImage();

                if (file != null)
                {
                    // Only Android takes the resize path; every other platform returns the
                    // captured bytes as they are.
                    if (Device.RuntimePlatform == Device.Android)
                    {
                        // The stream is opened only to read the header dimensions, and the resize
                        // works from file.Path. Example: a header that reports 201x150 asks for
                        // 100x75, because integer division truncates.
                        var jpegInfo = ExifReader.ReadJpeg(file.GetStream());
                        return DependencyService.Get<IPhotoUtility>().LoadAndResizeBitmap(file.Path, jpegInfo.Width / 2, jpegInfo.Height / 2);
                    }
                    else
                    {
                        return FileToByteArray(file.GetStream());
                    }
                }
                return null;
            }
            catch (Exception ex)
            {
                return null;
            }
        }


        async Task<MediaFile> CaptureImage()
        {
            MediaFile MediaFileImage = null;
            // The plugin option caps the longer side at 200 pixels and keeps the photo out of the
            // album; a null result is passed back as null.
            var file = await CrossMedia.Current.TakePhotoAsync(new StoreCameraMediaOptions
            {
                DefaultCamera = CameraDevice.Rear,
                SaveToAlbum = false,
                MaxWidthHeight = 200
            });

            if (file != null)
            {
                MediaFileImage = file;
            }
            return MediaFileImage;
        }


        /// <summary>
        /// Convert File To ByteArray
        /// </summary>
        /// <param name="ImageStream"></param>
        public byte[] FileToByteArray(Stream ImageStream)
        {
            if (ImageStream != null)
            {
                // The buffer is sized from Length, so the stream must report its length; a length
                // beyond int range makes Convert.ToInt32 throw here, outside the try.
                byte[] Imagebytes = new byte[Convert.ToInt32(ImageStream.Length)];
                try
                {
                    // A single Read call fills the buffer. If it throws, the buffer is still
                    // returned with whatever was copied and zeros everywhere else.
                    ImageStream.Read(Imagebytes, 0, Convert.ToInt32(ImageStream.Length));
                }
                catch (Exception ex)
                {

                }
                return Imagebytes;
            }
            // A null stream gives null.
            return null;
        }
    }
}
