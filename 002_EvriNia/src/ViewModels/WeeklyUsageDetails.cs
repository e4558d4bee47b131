/*
 * Holds one usage row's name and its day, night and total usage strings, plus font and size values
 * fixed at construction from the platform and App.ScreenWidth. The properties are plain fields
 * with no change notification, so bound views see only the values present when they read them.
 */
using Xamarin.Forms;

namespace EvriNia.ViewModels
{
    public class WeeklyUsageDetails
    {
        string name;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        string dayUsage;

        public WeeklyUsageDetails()
        {
            SizeController();
        }

        /// <summary>
        /// Android uses two fixed size sets split at a screen width of 480. Other platforms scale
        /// with integer division: a width of 375 gives NameFont 17, FontSize 15, Height 26 and
        /// Width 75.
        /// </summary>
        private void SizeController()
        {
            if (Device.RuntimePlatform == "Android")
            {
                if (App.ScreenWidth > 480)
                {
                    FontSize = 13;
                    Height = 27;
                    Width = 77;
                    NameFont = 18;
                }
                else
                {
                    NameFont = 16;
                    FontSize = 12;
                    Height = 26;
                    Width = 60;
                }
            }
            else
            {
                NameFont = App.ScreenWidth / 22;
                FontSize = App.ScreenWidth / 25;
                Height = App.ScreenWidth / 14;
                Width = App.ScreenWidth / 5;
            }
        }

        public string DayUsage
        {
            get { return dayUsage; }
            set { dayUsage = value; }
        }

        string nightUsage;

        public string NightUsage
        {
            get { return nightUsage; }
            set { nightUsage = value; }
        }

        string totaleUsage;

        public string TotaleUsage
        {
            get { return totaleUsage; }
            set { totaleUsage = value; }
        }

        int width;

        public int Width
        {
            get { return width; }
            set { width = value; }
        }


        int height;

        public int Height
        {
            get { return height; }
            set { height = value; }
        }


        int fontSize;

        public int FontSize
        {
            get { return fontSize; }
            set { fontSize = value; }
        }

        int nameFont;

        public int NameFont
        {
            get { return nameFont; }
            set { nameFont = value; }
        }

    }
}
