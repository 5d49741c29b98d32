using System;
using System.Drawing;
namespace TorvoZo.Oss.PaymentShifts
{
    /// <summary>
    /// Contains an image of a Denomination.
    /// </summary>
    public class DenominationImage
    {
        /// <summary>
        /// Not marked Serializable, unlike most types here.
        /// </summary>
        private Image _image;
        /// <summary>
        /// Gets or sets a binary image of the denomination.
        /// </summary>
        public Image Image
        {
            get { return _image; }
            set 
            { 
                // Null is rejected in the setter as in the constructor, so Image is never null
                // except on an instance made by the private constructor.
                if (value == null)
                    throw new ArgumentNullException("Image");
                _image = value; 
            }
        }

        private DateTime? _lastModified;
        /// <summary>
        /// Gets or sets the date and time, when the configuration was lastly modified.
        /// Please pass null if not requested, or never modified.
        /// </summary>
        public DateTime? LastModified
        {
            get
            {
                return _lastModified;
            }
            set
            {
                _lastModified = value;
            }
        }

        /// <summary>
        /// Constructs an instance of DenominationImage.
        /// </summary>
        /// <param name="image">An image</param>
        /// <param name="lastModified">date and time, when the configuration was lastly modified. Please pass null if not requested, or never modified.</param>
        public DenominationImage(Image image, DateTime? lastModified)
        {
            if (image == null)
                throw new ArgumentNullException("image");
            _image = image;
            _lastModified = lastModified;            
        }
               
        /// <summary>
        /// The private constructor leaves Image null, so such an instance breaks the non-null rule
        /// kept by the public members.
        /// </summary>
        private DenominationImage()
        {
        }
    }
}
