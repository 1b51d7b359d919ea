using System;

namespace GoogleMobileAds.Api
{
   /// <summary>
   /// Event data for a failed ad load, carrying the failure message.
   /// </summary>
   public class AdFailedToLoadEventArgs : EventArgs
   {
      public AdFailedToLoadEventArgs()
      {
      }

      // Gets or sets the message describing why the ad failed to load.
      public string Message { get; set; }
   }
}
