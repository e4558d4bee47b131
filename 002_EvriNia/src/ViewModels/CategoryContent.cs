/*
 * Holds one image string for an item, plus an ID and image string for "up" and for "down", all
 * stored as plain strings through the constructors or the properties with no validation.
 */
namespace EvriNia.ViewModels
{
    public class categoryContent
	{
        private string upId;

        private string upImage;

        private string downId;

        private string downImage;

        private string myImage;
        
		/// <summary>
		/// Copies each argument into its matching property as given, so null or empty arguments are
		/// stored unchanged.
		/// </summary>
		public categoryContent(string myImage, string upID, string upImage, string downId, string downImage)
		{
            this.MyImage    = myImage;
            this.UpID       = upID;
            this.UpImage    = upImage;
			this.DownID     = downId;
			this.DownImage  = downImage;
		}

        /// <summary>
        /// Sets the four up/down values to empty strings but leaves MyImage null, so code reading
        /// MyImage after this constructor must handle null.
        /// </summary>
        public categoryContent()
        {
            this.UpID = string.Empty;
            this.UpImage = string.Empty;
            this.DownID = string.Empty;
            this.DownImage = string.Empty;
        }

        public string MyImage
        {
            get
            {
                return myImage;
            }
            set
            {
                myImage = value;
            }
        }

        public string UpID
        {
            get
            {
                return upId;
            }
            set
            {
                upId = value;
            }
        }

        public string UpImage
        {
            get
            {
                return upImage;
            }
            set
            {
                upImage = value;
            }
        }

		public string DownID 
		{
			get
			{
                return downId;
			}
			set
			{
                downId = value;
			}
		}

		public string DownImage
        {
            get
            {
                return downImage;
            }
            set
            {
                downImage = value;
            }
        }
    }
}
