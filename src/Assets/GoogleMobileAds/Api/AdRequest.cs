namespace GoogleMobileAds.Api
{
    using System.Collections.Generic;

    /// <summary>
    /// Represents an ad request.
    /// </summary>
    public sealed class AdRequest
    {
        // The list of test devices.
        internal List<string> testDevices;

        // The list of keywords.
        internal List<string> keywords;

        // Extra style parameters useful for HTML banners.
        internal Dictionary<string, string> extras;

        /// <summary>
        /// Adds the specified device ID to the list of devices for which
        /// to receive test ads.
        /// </summary>
        /// <param name="deviceID">The specified device ID.</param>
        /// <returns>This, so that additional calls can be chained.</returns>
        public AdRequest addTestDevice(string deviceID)
        {
            // The list is created on first use, so a request with no test devices keeps this field
            // null rather than empty.
            if (this.testDevices == null)
            {
                this.testDevices = new List<string>();
            }

            // Duplicates and null IDs are stored as given; nothing is filtered here.
            this.testDevices.Add(deviceID);

            return this;
        }

        /// <summary>
        /// Adds a keyword for targeting purposes.
        /// </summary>
        /// <param name="keyword">The keyword to add.</param>
        /// <returns>This, to allow chained calls to addKeyword.</returns>
        public AdRequest addKeyword(string keyword)
        {
            // Same lazy creation as test devices: keywords stay null until the first call.
            if (this.keywords == null)
            {
                this.keywords = new List<string>();
            }

            this.keywords.Add(keyword);

            return this;
        }

        /// <summary>
        /// Adds a style parameter for extra banner customization.
        /// </summary>
        /// <param name="parameter">Parameter.</param>
        /// <param name="value">Value.</param>
        /// <returns>This, to allow for chained calls to setStyleParameter.</returns>
        public AdRequest setStyleParameter(string parameter, string value)
        {
            if (this.extras == null)
            {
                this.extras = new Dictionary<string, string>();
            }

            // The indexer overwrites, so setting the same parameter twice keeps only the last
            // value instead of throwing.
            this.extras[parameter] = value;

            return this;
        }
    }
}
