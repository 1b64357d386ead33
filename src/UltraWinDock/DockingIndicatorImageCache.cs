using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabs;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// Caches one bitmap per indicator portion and state; all cached images are disposed when the
	/// application exits.
	/// </summary>
	internal class DockingIndicatorImageCache
	{
		public Bitmap GetImage(DockingIndicatorPortion portion, bool isActive, CreateImageCallback createImageCallback)
		{
			// if no image cache data structures exist then the cache is dead
			//
			if (null == this.activeImages)
				return null;

			// The lock guards both dictionaries and the one-time hook, since the exit handler may
			// run on another thread.
			lock (this.imagesSyncLock)
			{
				if (null == this.activeImages)
					return null;

				// The exit handler is attached at most once per cache, on the first request after
				// construction.
				if (!this.applicationExitHooked)
				{
					this.applicationExitHooked = true;
					Application.ApplicationExit += new EventHandler(OnApplicationExit);
				}

				Dictionary<DockingIndicatorPortion, Bitmap> imagesCache = isActive ? this.activeImages : this.inactiveImages;
				Bitmap image;

				// A null from the callback is stored too, so it is returned later without calling
				// the callback again.
				if (!imagesCache.TryGetValue(portion, out image))
				{
					// generate a new portion image and save it in the cache
					image = createImageCallback(portion, isActive);
					imagesCache[portion] = image;
				}

				return image;
			}
		}

		private void OnApplicationExit(object sender, EventArgs e)
		{
			// exit if no image cache data structures were ever created
			//
			if (null == this.activeImages)
				return;

			// After this the dictionaries are null and later lookups return null, so callers must
			// handle a missing image.
			lock (this.imagesSyncLock)
			{
				// dispose each cached image
				//
				foreach (Bitmap image in this.activeImages.Values)
				{
					if (null != image)
						image.Dispose();
				}
				foreach (Bitmap image in this.inactiveImages.Values)
				{
					if (null != image)
						image.Dispose();
				}

				// null out the reference to the data structures
				// to block saving any images to the cache
				//
				this.activeImages   = null;
				this.inactiveImages = null;
			}
		}

		private object imagesSyncLock = new object();
		private bool applicationExitHooked;
		private Dictionary<DockingIndicatorPortion, Bitmap> activeImages = new Dictionary<DockingIndicatorPortion, Bitmap>();
		private Dictionary<DockingIndicatorPortion, Bitmap> inactiveImages = new Dictionary<DockingIndicatorPortion, Bitmap>();
	}
}
