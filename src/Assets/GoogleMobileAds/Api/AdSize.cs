namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Ad size.
    /// </summary>
    public sealed class AdSize
    {
        /// <summary>
        /// Creates an AdSize with the specified width and height.
        /// </summary>
        /// <returns>The AdSize for an ad with the specified width and height.</returns>
        /// <param name="width">Width.</param>
        /// <param name="height">Height.</param>
        public static AdSize CreateAdSize(int width, int height)
        {
            // No range check: any width and height, including zero or negative, are stored as
            // given.
            return new AdSize(width, height);
        }

        /// <summary>
        /// The mobile leaderboard (728x90).
        /// </summary>
        public static AdSize Leaderboard
        {
            get
            {
                // Every getter builds a new instance, so two reads of a preset are never the same
                // reference; compare Width and Height instead.
                return new AdSize(728, 90);
            }
        }

        /// <summary>
        /// The mobile large banner (320x100).
        /// </summary>
        public static AdSize LargeBanner
        {
            get
            {
                return new AdSize(320, 100);
            }
        }

        /// <summary>
        /// The mobile medium rectangle (300x250).
        /// </summary>
        public static AdSize MediumRectangle
        {
            get
            {
                return new AdSize(300, 250);
            }
        }

        /// <summary>
        /// The standard mobile banner (320x50).
        /// </summary>
        public static AdSize Banner
        {
            get
            {
                return new AdSize(320, 50);
            }
        }

        /// <summary>
        /// The IAB full-size banner (468x60).
        /// </summary>
        public static AdSize IABBanner
        {
            get
            {
                return new AdSize(468, 60);
            }
        }

        /// <summary>
        /// The Interactive Advertising Bureau (IAB) skyscraper ad unit (120x600).
        /// </summary>
        public static AdSize Skyscraper
        {
            get
            {
                return new AdSize(120, 600);
            }
        }

        /// <summary>
        /// Current device's screen width in dp.
        /// </summary>
        /// <value>The current orientation ad size.</value>
        public static AdSize SmartBanner
        {
            get
            {
                // -1 and -2 are not pixel sizes, so anything laying out by Width or Height must
                // treat this size apart from the fixed presets.
                return new AdSize(-1, -2);
            }
        }

        /// <summary>
        /// Private, so sizes come only from CreateAdSize and the presets.
        /// </summary>
        private AdSize(int width, int height)
        {
            this.Width = width;
            this.Height = height;
        }

        /// <summary>
        /// Gets the width.
        /// </summary>
        public int Width
        {
            // Private setters make a size unchangeable after construction.
            get;
            private set;
        }

        /// <summary>
        /// Gets the height.
        /// </summary>
        public int Height
        {
            get;
            private set;
        }
    }
}
