/*
 * Loads alert images from resources embedded in the assembly of a given type and caches them, one
 * slot per ImageName value. GetBitmap reads the button and auto-hide images as .bmp resources and
 * builds the rest from .ICO resources converted to bitmaps. Each slot is filled on first request
 * and reused afterwards. Dispose frees every cached bitmap and clears its slot, so a later request
 * loads it again.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;

namespace Infragistics.Win.Misc.UltraWinDesktopAlert
{
    /// <summary>
    /// Used to manage the icon and image resources for the alert form and related classes.
    /// </summary>
    internal class DesktopAlertImageManager : System.IDisposable
    {

        #region Private Members

        /// <summary>
        /// Indexed by the integer value of ImageName and sized by the number of enum names, so
        /// every value used must fall below that count.
        /// </summary>
        private Bitmap[] bitmaps = new Bitmap[ImageCount];

        /// <summary>
        /// Its assembly holds the resources, and its namespace scopes their names.
        /// </summary>
        private System.Type owningType;


		private static readonly string imageFolderName = "UltraDesktopAlert.Icons";

        #endregion //Private Members

        #region Constructor

        internal DesktopAlertImageManager(System.Type owningType)
        {
            this.owningType = owningType;
        }

        #endregion //Constructor

        #region Private Methods

        private System.Drawing.Icon GetIcon( ImageName iconName )
        {
            string resourceName;
            Stream stream;
            System.Drawing.Icon icon = null;

            // For a name N this asks for "UltraDesktopAlert.Icons.N.ICO", looked up relative to
            // the namespace of owningType.
            resourceName = string.Format("{0}.{1}.ICO",imageFolderName,iconName.ToString());
            stream = owningType.Module.Assembly.GetManifestResourceStream(owningType, resourceName);

            // A missing resource gives a null stream, so the method returns null instead of
            // throwing.
            if (stream != null)
            {
                icon = new System.Drawing.Icon(stream);
                stream.Close();
            }

            return icon;
        }

        #endregion //Private Methods

        #region Internal/Public Methods

        /// <summary>
        /// Returns a Bitmap given the specified image name.
        /// </summary>
        public System.Drawing.Bitmap GetBitmap( ImageName imageName )
        {
            int index = (int)imageName;

			switch ( index )
			{
				case (int)ImageName.ViewMoreButton:
				case (int)ImageName.AlertButton:
				case (int)ImageName.WallpaperButton:
				case (int)ImageName.AutoHideDown:
				case (int)ImageName.AutoHideFlat:
				case (int)ImageName.AutoHideRight:
				{
					if ( null == bitmaps[ index ] )
					{
						string resourceName = string.Format("{0}.{1}.bmp", imageFolderName, imageName.ToString());
						Stream stream = owningType.Module.Assembly.GetManifestResourceStream(owningType, resourceName);
                        // The stream stays open because a GDI+ image created from a stream needs
                        // that stream for its lifetime.
                        this.bitmaps[index] = Image.FromStream(stream) as System.Drawing.Bitmap;
					}

					return this.bitmaps[ index ];
				}
			}

            // If the icon resource is missing, the slot stays null and null is returned, so the
            // lookup is tried again on the next call.
            if ( null == bitmaps[ index ] )
            {
                System.Drawing.Icon icon = GetIcon( imageName );

                if ( null != icon )
                {
                    this.bitmaps[ index ] = DrawUtility.IconToBitmap( icon );
                    icon.Dispose();
                }
            }

			return this.bitmaps[index];
		}

        #endregion //Internal/Public Methods
        
        #region IDisposable Members

        void System.IDisposable.Dispose()
        {
            int count = ImageCount;

            for ( int i = 0; i < count; i++ )
            {
                if ( null != bitmaps[ i ] )
                {
                    bitmaps[ i ].Dispose();
                    bitmaps[ i ] = null;
                }
            }
        }

        #endregion

        #region Private Static Properties

        private static int ImageCount
        {
            get
            {
				// The names are counted through reflection on every access.
				return Enum.GetNames( typeof( ImageName ) ).Length;
            }
        }

        #endregion //Private Static Properties
    }
}
