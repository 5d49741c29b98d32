using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;

namespace TorvoZo.Oss.Common
{
    /// <summary>
    /// Implements the base class for all photos.
    /// </summary>
    [Serializable]
    public class Photo : IComparable
    {
        /// <summary>
        /// Starts as an empty array, so IsEmpty and DataLength work before any data is assigned.
        /// </summary>
        byte[] _data = new byte[0];
        PhotoType _photoType;
        int _height;
        int _width;

        #region U5 Business

        /// <summary>
        /// Gets whether the photo data is empty.
        /// </summary>
        public bool IsEmpty()
        {
            return _data.Length == 0;
        }

        /// <summary>
        /// Gets the photo type.
        /// </summary>
        /// <value>
        /// The photo type.
        /// </value>
        public PhotoType ImageType
        {
            get { return _photoType; }
        }

        /// <summary>
        /// Gets the height.
        /// </summary>
        /// <value>
        /// The height.
        /// </value>
        public int Height
        {
            get { return _height; }
        }

        /// <summary>
        /// Gets the width.
        /// </summary>
        /// <value>
        /// The width.
        /// </value>
        public int Width
        {
            get { return _width; }
        }

        /// <summary>
        /// Raw binary data of the image.
        /// </summary>
        public byte[] GetData()
        {
            return _data;
        }

        /// <summary>
        /// Gets the length of the data.
        /// </summary>
        /// <value>
        /// The length of the data.
        /// </value>
        public long DataLength
        {
            get { return _data.Length; }
        }

        /// <summary>
        /// The photo as an image.
        /// </summary>
        [Obsolete("use method 'CreateImageFromPhoto()' instead!")]
        public Image Image
        {
            get { return CreateImageFromPhoto(); }
        }

        /// <summary> 
        /// Creates an image from the photo data.
        /// The method creates a memory stream from the photo's data 
        /// and creates the image from it.  
        /// Caller must manage disposal of the image.
        /// </summary>
        public Image CreateImageFromPhoto()
        {
            Image image = null;
            // Image.FromStream needs its stream to stay open for the life of the image. The image
            // is therefore copied into a new bitmap before the stream is closed.
            using (System.IO.MemoryStream memStream = new System.IO.MemoryStream(_data, false))
            {
                Image originalImage = Image.FromStream(memStream);
                image = Copy(originalImage);
                originalImage.Dispose();
            }
            return image;
        }

        #endregion  // U5 business

        #region Private Methods

        /// <summary>
        /// Copies an image.
        /// </summary>
        private static Image Copy(Image original)
        {
            PixelFormat format = (original.PixelFormat & PixelFormat.Indexed) != 0 ? PixelFormat.Format32bppArgb : original.PixelFormat;
            Image image = new System.Drawing.Bitmap(original.Width, original.Height, format);
            using (Graphics g = Graphics.FromImage(image))
            {
                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.Default;
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
                g.DrawImageUnscaled(original, 0, 0);
                g.Save();
            }
            return image;
        }

        /// <summary>
        /// Converts binary data to an Image object.
        /// NOTE: Caller must manage disposal of the image.
        /// </summary>
        private static Image ConvertToImage(byte[] data)
        {
            return System.Drawing.Image.FromStream(new MemoryStream(data, false));
        }

        #endregion  // Private Methods

        #region Constructor

        /// <summary>
        /// Initializes an empty photo (no data, type None).
        /// </summary>
        protected Photo()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Photo"/> class.
        /// </summary>
        /// <param name="image">The image.</param>
        public Photo(Image image)
        {
            if (image == null)
                throw new ArgumentNullException("image");
            using (var imageStream = new MemoryStream())
            {
                // Every image passed in is re-encoded as JPEG, whatever its original format.
                image.Save(imageStream, ImageFormat.Jpeg);
                _photoType = PhotoType.Jpeg;
                _height = image.Height;
                _width = image.Width;
                _data = imageStream.ToArray();
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Photo"/> class.
        /// </summary>
        /// <param name="photoType">Type of the photo.</param>
        /// <param name="height">The height.</param>
        /// <param name="width">The width.</param>
        /// <param name="length">The length.</param>
        /// <param name="data">The data.</param>
        public Photo(PhotoType photoType, long height, long width, long length, byte[] data)
        {
            if (data == null)
                throw new ArgumentNullException("data");
            if (data.Length == 0)
                throw new ArgumentException("data");
            // A non-zero length larger than data.Length makes Array.Copy throw. A shorter length
            // truncates the data to that size.
            if (length == 0)
                throw new ArgumentException("length");

            _photoType = photoType;
            _height = (int)height;
            _width = (int)width;
            // Only the first length bytes are kept, so a larger buffer from the caller can be
            // trimmed to the real size.
            _data = new byte[length]; // shrink array to len
            Array.Copy(data, _data, length);
        }

        /// <summary>
        /// Matching is done against the codec FormatDescription after upper-casing. Null is
        /// returned when no encoder matches.
        /// </summary>
        private static ImageCodecInfo GetImageEncoder(string imageType)
        {
            imageType = imageType.ToUpperInvariant();
            foreach (ImageCodecInfo codec in ImageCodecInfo.GetImageEncoders())
            {
                if (codec.FormatDescription == imageType)
                {
                    return codec;
                }
            }
            return null;
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="Photo"/> class.
        /// </summary>
        /// <param name="image">The image.</param>
        /// <param name="compression">The JPEG compression level</param>
        public Photo(Image image, byte compression)
        {
            if (image == null)
            {
                throw new ArgumentNullException("image");
            }
            using (var _ImageStream = new MemoryStream())
            {
                // Jpg encoder parameters
                var ImgCodecInfo = GetImageEncoder("JPEG");
                if (ImgCodecInfo != null)
                {
                    var ImgEncParams = new EncoderParameters(1);
                    // The compression byte is given to the JPEG encoder as its Quality
                    // parameter.
                    ImgEncParams.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, (long)compression);
                    image.Save(_ImageStream, ImgCodecInfo, ImgEncParams);
                }
                else
                {
                    // non jpg
                    image.Save(_ImageStream, ImageFormat.Jpeg);
                }

                _photoType = PhotoType.Jpeg;
                _height = image.Height;
                _width = image.Width;
                _data = _ImageStream.ToArray();
            }
        }
        #endregion  // Constructor


        #region Implementation of IComparable


        /// <summary>
        /// Compares to.
        /// </summary>
        /// <param name="obj">The obj.</param>
        /// <exception cref="ArgumentException">Type could not be compared with TorvoZo.Oss.Common.Photo!</exception>
        public int CompareTo(object obj)
        {
            // A null argument or one of another type throws here instead of returning an ordering.
            Photo actualPhoto = obj as Photo;
            if (actualPhoto == null)
                throw new ArgumentException("Type could not be compared with TorvoZo.Oss.Common.Photo!");
            if (ImageType != actualPhoto.ImageType)
            {
                return ImageType.CompareTo(actualPhoto.ImageType);
            }
            // Photos are ordered by data length first, then by width, then byte by byte. Height is
            // not part of the ordering, while == does check it.
            int compResult = DataLength.CompareTo(actualPhoto.DataLength);
            if (compResult != 0)
            {
                return compResult;
            }
            compResult = Width.CompareTo(actualPhoto.Width);
            if (compResult != 0)
            {
                return compResult;
            }
            byte[] dataThis = GetData();
            byte[] dataThat = actualPhoto.GetData();
            // The loop is bounded by this array, which is safe only because the lengths have
            // already been compared and found equal.
            for (int i = 0; i < dataThis.Length; ++i)
            {
                compResult = dataThis[i].CompareTo(dataThat[i]);
                if (compResult != 0)
                {
                    return compResult;
                }
            }
            return 0;
        }


        #endregion  // Implementation of IComparable

        #region Overrides of custom objects
        /// <summary>
        /// Determines whether the specified <see cref="T:System.Object"/> is equal to this instance.
        /// </summary>
        /// <param name="obj">The object to compare with the current object.</param>
        /// <returns>
        /// True if the specified <see cref="T:System.Object"/> is equal to this instance; otherwise, false.
        /// </returns>
        public override bool Equals(object obj)
        {
            // Equality goes through the == operator, which checks type, height, width and every
            // byte.
            return (obj is Photo) && (this == ((Photo)obj));
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>
        /// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table. 
        /// </returns>
        public override int GetHashCode()
        {
            // The hash uses only the photo type, so equal photos always share a hash, but photos
            // of the same type all collide.
            return _photoType.GetHashCode();
        }

        /// <summary>
        /// Implements the operator ==.
        /// </summary>
        /// <param name="photo1">The photo1.</param>
        /// <param name="photo2">The photo2.</param>
        /// <returns>
        /// The result of the operator.
        /// </returns>
        public static bool operator ==(Photo photo1, Photo photo2)
        {
            if (ReferenceEquals(photo1, photo2))
                return true;
            if (ReferenceEquals(photo1, null) || ReferenceEquals(photo2, null))
                return false;
            if (photo1.ImageType != photo2.ImageType)
            {
                return false;
            }
            if (photo1.Height != photo2.Height)
            {
                return false;
            }
            if (photo1.Width != photo2.Width)
            {
                return false;
            }
            byte[] data1 = photo1.GetData();
            byte[] data2 = photo2.GetData();
            return ArraysEqual(data1, data2);
        }

        #region generated methods

        private static bool ArraysEqual(byte[] ba1, byte[] ba2)
        {
            if (ba1 == null)
                throw new ArgumentNullException("ba1");
            if (ba2 == null)
                throw new ArgumentNullException("ba2");
            if (ba1.Length != ba2.Length)
            {
                return false;
            }
            for (int i = 0; i < ba1.Length; ++i)
            {
                if (ba1[i] != ba2[i])
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Implements the operator !=.
        /// </summary>
        /// <param name="photo1">The photo1.</param>
        /// <param name="photo2">The photo2.</param>
        /// <returns>
        /// The result of the operator.
        /// </returns>
        public static bool operator !=(Photo photo1, Photo photo2)
        {
            return !(photo1 == photo2);
        }

        /// <summary>
        /// Implements the operator &gt;.
        /// </summary>
        /// <param name="photo1">The photo1.</param>
        /// <param name="photo2">The photo2.</param>
        /// <returns>
        /// The result of the operator.
        /// </returns>
        public static bool operator >(Photo photo1, Photo photo2)
        {
            // The same instance counts as greater than itself, and < behaves the same way. Photos
            // of different types are never greater or smaller than each other.
            if (ReferenceEquals(photo1, photo2))
                return true;
            if (ReferenceEquals(photo1, null) || ReferenceEquals(photo2, null))
                return false;
            if (photo1.ImageType != photo2.ImageType)
            {
                return false;
            }
            return photo1.DataLength > photo2.DataLength;
        }

        /// <summary>
        /// Implements the operator &lt;.
        /// </summary>
        /// <param name="photo1">The photo1.</param>
        /// <param name="photo2">The photo2.</param>
        /// <returns>
        /// The result of the operator.
        /// </returns>
        public static bool operator <(Photo photo1, Photo photo2)
        {
            if (ReferenceEquals(photo1, photo2))
                return true;
            if (ReferenceEquals(photo1, null) || ReferenceEquals(photo2, null))
                return false;
            if (photo1.ImageType != photo2.ImageType)
            {
                return false;
            }
            return photo1.DataLength < photo2.DataLength;
        }
        #endregion  // generated methods

        #endregion  // Overrides of custom objects
    }
}
