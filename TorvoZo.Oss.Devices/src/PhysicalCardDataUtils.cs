// Helpers over card data lists of the BLL4 readers, which the first commit calls but does not hold;
// written from their callers (the device-independent counterpart of Co460PhysicalCardDataHelper).
using System;

namespace TorvoZo.Oss.Devices
{
    /// <summary>
    /// Finds the BLL4 parts (online id, directory, layers) in a list of physical card data.
    /// </summary>
    public static class PhysicalCardDataUtils
    {
        /// <summary>
        /// Walks the collection in order and returns the first entry whose runtime type is T or
        /// derives from it. It returns null when nothing matches, including for an empty
        /// collection, and later entries of the same type are ignored.
        /// </summary>
        private static T ExtractFirst<T>(PhysicalCardDataCollection cardDatas) where T : PhysicalCardData
        {
            foreach (PhysicalCardData cardData in cardDatas)
            {
                // The as cast yields null for null entries and for entries of other types, so
                // those are skipped instead of throwing.
                T found = cardData as T;
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>
        /// True only when at least one entry is a Bll4.OnlineId. Calling this and then the extract
        /// method walks the list twice.
        /// </summary>
        public static bool CardDataListContainsBllOnlineId(PhysicalCardDataCollection cardDatas)
        {
            return ExtractFirst<Bll4.OnlineId>(cardDatas) != null;
        }

        public static bool CardDataListContainsBllDirectory(PhysicalCardDataCollection cardDatas)
        {
            return ExtractFirst<Bll4.Directory>(cardDatas) != null;
        }

        /// <summary>
        /// Gives the same result as CardDataListContainsBllDirectory, since both names lead to one
        /// scan.
        /// </summary>
        public static bool CardDataListContainsBll4Directory(PhysicalCardDataCollection cardDatas)
        {
            return CardDataListContainsBllDirectory(cardDatas);
        }

        public static bool CardDataListContainsBllLayer(PhysicalCardDataCollection cardDatas)
        {
            return ExtractFirst<Bll4.Layer>(cardDatas) != null;
        }

        public static bool CardDataListContainsBll4Layer(PhysicalCardDataCollection cardDatas)
        {
            return CardDataListContainsBllLayer(cardDatas);
        }

        /// <summary>
        /// Returns null when no entry is a Bll4.OnlineId, so callers must check the result.
        /// </summary>
        public static Bll4.OnlineId CardDataListExtractBll4OnlineId(PhysicalCardDataCollection cardDatas)
        {
            return ExtractFirst<Bll4.OnlineId>(cardDatas);
        }

        public static Bll4.Directory CardDataListExtractBll4Directory(PhysicalCardDataCollection cardDatas)
        {
            return ExtractFirst<Bll4.Directory>(cardDatas);
        }

        /// <summary>
        /// Only the first layer is returned; later layers in the list are not reached by this
        /// helper.
        /// </summary>
        public static Bll4.Layer CardDataListExtractFirstBllLayer(PhysicalCardDataCollection cardDatas)
        {
            return ExtractFirst<Bll4.Layer>(cardDatas);
        }

        public static Bll4.Layer CardDataListExtractFirstBll4Layer(PhysicalCardDataCollection cardDatas)
        {
            return CardDataListExtractFirstBllLayer(cardDatas);
        }
    }
}
