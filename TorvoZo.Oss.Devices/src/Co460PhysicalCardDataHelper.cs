using Bll4 = TorvoZo.Oss.Devices.Bll4;

namespace TorvoZo.Oss.Devices
{
    /// <summary>
    /// This is an internal helper class only.  For a description of <see cref="PhysicalCardData"/> see
    /// the abstract class <see cref="PhysicalCardData"/> How multiple layers of physical card data are
    /// treated is defined by <see cref="PhysicalCardDataCollection"/>.
    /// </summary>
    public sealed class Co460PhysicalCardDataHelper
    {
        /// <summary>
        /// This class should be used as static object only.
        /// </summary>
        private Co460PhysicalCardDataHelper()
        {
        }

        /// <summary>
        /// Determines whether the <paramref name="cardDatas"/> contains a <see cref="Bll4.Directory"/> or not.
        /// If the collection is empty <c>false</c> is returned.
        /// </summary>
        /// <param name="cardDatas">The card data written or read.</param>
        public static bool CardDataListContainsBllDirectory(PhysicalCardDataCollection cardDatas)
        {
            // Every Contains and Extract method walks the collection in its own order and stops at
            // the first match. With an empty collection they return false or null, and a null
            // collection makes foreach throw NullReferenceException.
            bool containsBll = false;

            foreach (PhysicalCardData cardData in cardDatas)
            {
                // The type test also accepts any type derived from Bll4.Directory. The same holds
                // for every is and as test in this class.
                if (cardData is Bll4.Directory)
                {
                    containsBll = true;
                    break;
                }
            }
            return containsBll;
        }

        /// <summary>
        /// Determines whether the <paramref name="cardDatas"/> contains a <see cref="TorvoZo.Oss.Bll4.Layer"/> or not.
        /// If the collection is empty <c>false</c> is returned.
        /// </summary>
        /// <param name="cardDatas">The card data written or read.</param>
        public static bool CardDataListContainsBllLayer(PhysicalCardDataCollection cardDatas)
        {
            bool containsBllLayer = false;

            foreach (PhysicalCardData cardData in cardDatas)
            {
                if (cardData is Bll4.Layer)
                {
                    containsBllLayer = true;
                    break;
                }
            }
            return containsBllLayer;
        }

        /// <summary>
        /// Determines whether the <paramref name="cardDatas"/> contains a <see cref="Co460MagneticTrack"/> or not.
        /// If the collection is empty <c>false</c> is returned.
        /// </summary>
        /// <param name="cardDatas">The card data written or read.</param>
        public static bool CardDataListContainsMagnetTrack(PhysicalCardDataCollection cardDatas)
        {
            bool containsMagnetTrack = false;

            foreach (PhysicalCardData cardData in cardDatas)
            {
                if (cardData is Co460MagneticTrack)
                {
                    containsMagnetTrack = true;
                    break;
                }
            }
            return containsMagnetTrack;
        }

        /// <summary>
        /// Determines whether the <paramref name="cardDatas"/> contains a <see cref="Co460BarcodeBlock"/> or not.
        /// If the collection is empty <c>false</c> is returned.
        /// </summary>
        /// <param name="cardDatas">The card data written or read.</param>
        public static bool CardDataListContainsBarcodeBlock(PhysicalCardDataCollection cardDatas)
        {
            bool containsBarcodeBlock = false;

            foreach (PhysicalCardData cardData in cardDatas)
            {
                if (cardData is Co460BarcodeBlock)
                {
                    containsBarcodeBlock = true;
                    break;
                }
            }
            return containsBarcodeBlock;
        }

        /// <summary>
        /// Determines whether the <paramref name="cardDatas"/> contains a <see cref="Co460BllOnlineId"/> or not.
        /// If the collection is empty <c>false</c> is returned.
        /// </summary>
        /// <param name="cardDatas">The card data written or read.</param>
        public static bool CardDataListContainsBllOnlineId(PhysicalCardDataCollection cardDatas)
        {
            bool containsBarcodeBlock = false;

            foreach (PhysicalCardData cardData in cardDatas)
            {
                if (cardData is Co460BllOnlineId)
                {
                    containsBarcodeBlock = true;
                    break;
                }
            }
            return containsBarcodeBlock;
        }

        /// <summary>
        /// Extracts the first <see cref="Bll4.Directory"/> from the <paramref name="cardDatas"/>, 
        /// if any <see cref="Bll4.Directory"/> is contained. 
        /// </summary>
        /// <param name="cardDatas">The card data written or read.</param>
        public static Bll4.Directory CardDataListExtractBllDirectory(PhysicalCardDataCollection cardDatas)
        {
            // The first directory in enumeration order is returned; any further directories are
            // ignored.
            Bll4.Directory bllDirectory = null;

            foreach (PhysicalCardData cardData in cardDatas)
            {
                Bll4.Directory directory = cardData as Bll4.Directory;
                if (directory != null)
                {
                    bllDirectory = directory;
                    break;
                }
            }
            return bllDirectory;
        }

        /// <summary>
        /// Extracts the first <see cref="Bll4.Layer"/> from the <paramref name="cardDatas"/>, 
        /// if any <see cref="Bll4.Layer"/> is contained. 
        /// </summary>
        /// <param name="cardDatas">The card data written or read.</param>
        public static Bll4.Layer CardDataListExtractFirstBllLayer(PhysicalCardDataCollection cardDatas)
        {
            // Returns the first layer in enumeration order, not the one with any particular layer
            // number.
            Bll4.Layer firstBllLayer = null;

            foreach (PhysicalCardData cardData in cardDatas)
            {
                Bll4.Layer bllLayer = cardData as Bll4.Layer;
                if (bllLayer != null)
                {
                    firstBllLayer = bllLayer;
                    break;
                }
            }
            return firstBllLayer;
        }

        /// <summary>
        /// Extracts the first <see cref="Co460BarcodeBlock"/> from the <paramref name="cardDatas"/>, 
        /// if any <see cref="Co460BarcodeBlock"/> is contained. 
        /// </summary>
        /// <param name="cardDatas">The card data written or read.</param>
        public static Co460BarcodeBlock CardDataListExtractFirstBarcodeBlock(PhysicalCardDataCollection cardDatas)
        {
            Co460BarcodeBlock barcodeBlock = null;

            foreach (PhysicalCardData cardData in cardDatas)
            {
                Co460BarcodeBlock block = cardData as Co460BarcodeBlock;
                if (block != null)
                {
                    barcodeBlock = block;
                    break;
                }
            }
            return barcodeBlock;
        }

        /// <summary>
        /// Returns the main (longest) <see cref="Co460BarcodeBlock"/> from the <paramref name="cardDatas"/>.
        /// Might be more than one barcode.
        /// </summary>
        /// <param name="cardDatas">The card data written or read.</param>
        public static Co460BarcodeBlock CardDataListExtractMainBarcode(PhysicalCardDataCollection cardDatas)
        {
            // Unlike the other methods, this one never stops early; every element is visited to
            // find the longest block. It returns null when no barcode block is present.
            Co460BarcodeBlock barcodeBlock = null;

            foreach (PhysicalCardData cardData in cardDatas)
            {
                Co460BarcodeBlock block = cardData as Co460BarcodeBlock;
                if (block != null)
                {
                    if (barcodeBlock == null)
                    {
                        barcodeBlock = block;
                    }
                    else
                    {
                        // The comparison is strict, so among equal lengths the earlier block
                        // stays. For example, BlockData lengths 5, 8 and 8 return the first block
                        // of length 8. Each candidate's BlockData is dereferenced here.
                        if (block.BlockData.Length > barcodeBlock.BlockData.Length)
                            barcodeBlock = block;
                    }
                }
            }
            return barcodeBlock;
        }

        /// <summary>
        /// Extracts the first <see cref="Co460MagneticTrack"/> from the <paramref name="cardDatas"/>, 
        /// if any <see cref="Co460MagneticTrack"/> is contained. 
        /// </summary>
        /// <param name="cardDatas">The card data written or read.</param>
        public static Co460MagneticTrack CardDataListExtractFirstMagnetTrack(PhysicalCardDataCollection cardDatas)
        {
            Co460MagneticTrack magnetTrack = null;

            foreach (PhysicalCardData cardData in cardDatas)
            {
                Co460MagneticTrack track = cardData as Co460MagneticTrack;
                if (track != null)
                {
                    magnetTrack = track;
                    break;
                }
            }
            return magnetTrack;
        }
        /// <summary>
        /// Extracts the first <see cref="Co460BllOnlineId"/> from the <paramref name="cardDatas"/>, 
        /// if any <see cref="Co460BllOnlineId"/> is contained. 
        /// </summary>
        /// <param name="cardDatas">The card data written or read.</param>
        public static Co460BllOnlineId CardDataListExtractFirstBllOnlineId(PhysicalCardDataCollection cardDatas)
        {
            Co460BllOnlineId bllOnlineId = null;

            foreach (PhysicalCardData cardData in cardDatas)
            {
                // Same first-match rule as the other Extract methods, applied to Co460BllOnlineId.
                Co460BllOnlineId track = cardData as Co460BllOnlineId;
                if (track != null)
                {
                    bllOnlineId = track;
                    break;
                }
            }
            return bllOnlineId;
        }

    }
}
