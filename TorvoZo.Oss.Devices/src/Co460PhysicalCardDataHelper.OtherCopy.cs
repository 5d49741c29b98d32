namespace TorvoZo.Oss.Devices
{
	/// <summary>
	/// Each helper walks the collection in order and stops at the first match; a null collection
	/// throws when enumerated, and an empty one gives false or null.
	/// </summary>
	public sealed class Co460PhysicalCardDataHelper
	{
		#region constructors
		/// <summary>
		/// private constructor - this class has only static members
		/// </summary>
		private Co460PhysicalCardDataHelper()
		{}
		#endregion

		#region methods

		/// <summary>
		/// checks if the CardData-List contains Bll directory
		/// </summary>
		public static bool CardDataListContainsBllDirectory(PhysicalCardDataCollection cardDatas)
		{
			bool found = false;

			foreach (PhysicalCardData cardData in cardDatas)
			{
				if(cardData is Bll4.Directory)
				{
					found = true;
					break;
				}
			}
			return found;
		}

		/// <summary>
		/// checks if CardData-List contais Bll layer
		/// </summary>
		public static bool CardDataListContainsBllLayer(PhysicalCardDataCollection cardDatas)
		{
			bool found = false;

			foreach (PhysicalCardData cardData in cardDatas)
			{
				if(cardData is Bll4.Layer)
				{
					found = true;
					break;
				}
			}
			return found;

		}

    /// <summary>
    /// checks if CardData-List contais magnettrack
    /// </summary>
    public static bool CardDataListContainsMagnetTrack(PhysicalCardDataCollection cardDatas)
    {
      bool found = false;

      foreach (PhysicalCardData cardData in cardDatas)
      {
        if (cardData is Co460MagneticTrack)
        {
          found = true;
          break;
        }
      }
      return found;
    }

		/// <summary>
		/// checks if CardData-List contais barcodeblock
		/// </summary>
		public static bool CardDataListContainsBarcodeBlock(PhysicalCardDataCollection cardDatas)
		{
			bool found = false;

			foreach (PhysicalCardData cardData in cardDatas)
			{
				if(cardData is Co460BarcodeBlock)
				{
					found = true;
					break;
				}
			}
			return found;
		}

		/// <summary>
		/// checks if the CardData-List contains Bll online id
		/// </summary>
		public static bool CardDataListContainsBllOnlineId(PhysicalCardDataCollection cardDatas)
		{
			bool found = false;

			foreach (PhysicalCardData cardData in cardDatas)
			{
				if(cardData is Co460BllOnlineId)
				{
					found = true;
					break;
				}
			}
			return found;
		}

		/// <summary>
		/// extracts bll directory from card data collection
		/// </summary>
		public static Bll4.Directory CardDataListExtractBllDirectory(PhysicalCardDataCollection cardDatas)
		{
			Bll4.Directory directory = null;

			foreach (PhysicalCardData cardData in cardDatas)
			{
				if(cardData is Bll4.Directory)
				{
					// Returns only the first directory; any later directories in the list are
					// ignored.
					directory = cardData as Bll4.Directory;
					break;
				}
			}
			return directory;
		}

		/// <summary>
		/// extracts bll layer from card data collection
		/// </summary>
		public static Bll4.Layer CardDataListExtractFirstBllLayer(PhysicalCardDataCollection cardDatas)
		{
			Bll4.Layer layer = null;

			foreach (PhysicalCardData cardData in cardDatas)
			{
				if(cardData is Bll4.Layer)
				{
					layer = cardData as Bll4.Layer;
					break;
				}
			}
			return layer;
		}

		/// <summary>
		/// extracts first barcode block from card data collection
		/// </summary>
		public static Co460BarcodeBlock CardDataListExtractFirstBarcodeBlock(PhysicalCardDataCollection cardDatas)
		{
			Co460BarcodeBlock barcodeBlock = null;
			
			foreach (PhysicalCardData cardData in cardDatas)
			{
				if(cardData is Co460BarcodeBlock)
				{
					barcodeBlock = cardData as Co460BarcodeBlock;
					break;
				}
			}
			return barcodeBlock;
		}

    /// <summary>
    /// Picks the block with the most data bytes; on a tie the earlier block is kept because the
    /// comparison is strict. With lengths 8, 12 and 12, the first 12-byte block wins. Returns null
    /// when there is no barcode block.
    /// </summary>
    public static Co460BarcodeBlock CardDataListExtractMainBarcode(PhysicalCardDataCollection cardDatas)
    {
      Co460BarcodeBlock mainBarcode = null;

      foreach (PhysicalCardData cardData in cardDatas)
      {
        if (cardData is Co460BarcodeBlock)
        {
          if (mainBarcode == null)
          {
            mainBarcode = cardData as Co460BarcodeBlock;
          }
          else
          {
            // Relies on BlockData never being null, which the block's setter guarantees.
            if ((cardData as Co460BarcodeBlock).BlockData.Length > mainBarcode.BlockData.Length)
            {
              mainBarcode = cardData as Co460BarcodeBlock;
            }
          }
        }
      }
      return mainBarcode;
    }

		/// <summary>
		/// extracts first magnet track from card data collection
		/// </summary>
    public static Co460MagneticTrack CardDataListExtractFirstMagnetTrack(PhysicalCardDataCollection cardDatas)
		{
      Co460MagneticTrack magnetTrack = null;
			
			foreach (PhysicalCardData cardData in cardDatas)
			{
        if (cardData is Co460MagneticTrack)
				{
          magnetTrack = cardData as Co460MagneticTrack;
					break;
				}
			}
      return magnetTrack;
		}

		/// <summary>
		/// extracts first Bll Online Id from card data collection
		/// </summary>
		public static Co460BllOnlineId CardDataListExtractFirstBllOnlineId(PhysicalCardDataCollection cardDatas)
		{
			Co460BllOnlineId bllOnlineId = null;

			foreach (PhysicalCardData cardData in cardDatas)
			{
				if(cardData is Co460BllOnlineId)
				{
					bllOnlineId = cardData as Co460BllOnlineId;
					break;
				}
			}
			return bllOnlineId;
		}
		#endregion
	}
}
