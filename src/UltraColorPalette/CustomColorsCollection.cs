using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Drawing;
using System.Collections;

namespace Infragistics.Win.UltraColorPalette
{
    /// <summary>
    /// A collection used to hold custom color in an <see cref="UltraColorPalette"/>.
    /// </summary>
    [Serializable]
    public class CustomColorsCollection :
        CollectionBase,
        ISerializable
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CustomColorsCollection"/> class.
        /// </summary>
        public CustomColorsCollection()
        {
        }

        #region OnClearComplete

        /// <summary>
        /// Called after the collection is cleared.
        /// </summary>
        protected override void OnClearComplete()
        {
            // Each change to the list raises CollectionChanged exactly once, for clear, insert,
            // remove and set alike.
            base.OnClearComplete();
            this.OnCollectionChanged( EventArgs.Empty );
        }

        #endregion OnClearComplete

        #region OnInsertComplete

        /// <summary>
        /// Called after an item is added to the collection.
        /// </summary>
        /// <param name="index">Index (0-based) of the item that was just inserted.</param>
        /// <param name="value">The item that was inserted.</param>
        protected override void OnInsertComplete( int index, object value )
        {
            base.OnInsertComplete( index, value );
            this.OnCollectionChanged( EventArgs.Empty );
        }

        #endregion OnInsertComplete

        #region OnRemoveComplete

        /// <summary>
        /// Called after an item is removed.
        /// </summary>
        /// <param name="index">Index (0-based) of the item that was just removed.</param>
        /// <param name="value">The item that was removed.</param>
        protected override void OnRemoveComplete( int index, object value )
        {
            base.OnRemoveComplete( index, value );
            this.OnCollectionChanged( EventArgs.Empty );
        }

        #endregion OnRemoveComplete

        #region OnSetComplete

        /// <summary>
        /// Called after an item is changed.
        /// </summary>
        /// <param name="index">Index (0-based) of the existing item being changed.</param>
        /// <param name="oldValue">Original value of the item.</param>
        /// <param name="newValue">New value of the item.</param>
        protected override void OnSetComplete( int index, object oldValue, object newValue )
        {
            base.OnSetComplete( index, oldValue, newValue );
            this.OnCollectionChanged( EventArgs.Empty );
        }

        #endregion OnSetComplete

        /// <summary>
        /// Adds a color to the custom color collection.
        /// </summary>
        /// <param name="color">The color to add.</param>
        public void Add(Color color)
        {
            // InnerList bypasses CollectionBase's hooks. OnInsertComplete is called by hand so
            // CollectionChanged still fires once per added color.
            this.InnerList.Add( color );
            this.OnInsertComplete( this.Count - 1, color );
        }

        /// <summary>
        /// Inserts a color in the custom color collection.
        /// </summary>
        /// <param name="index">The position at which to insert the color.</param>
        /// <param name="color">The color to add.</param>
        public void Insert(int index, Color color)
        {
            // Like Add, this raises the insert notification by hand. InnerList.Insert throws if
            // index is below 0 or above Count, and no event is raised then.
            this.InnerList.Insert( index, color );
            this.OnInsertComplete( index, color );
        }

        /// <summary>
        /// Gets the color at the specified index.
        /// </summary>
        /// <param name="index">The position at which the color is located.</param>
        public Color this[ int index ]
        {
            get
            {
                // Unboxes the stored Color. The cast throws if something other than a Color
                // reaches the list through the IList interface.
                return (Color)this.InnerList[ index ];
            }
        }

        /// <summary>
        /// Fired when the collection is changed.
        /// </summary>
        public event EventHandler CollectionChanged;

        /// <summary>
        /// Fires the CollectionChanged event.
        /// </summary>
        protected virtual void OnCollectionChanged( EventArgs e ) 
        {
            // With no subscriber, nothing happens.
            if ( null != this.CollectionChanged )
                this.CollectionChanged( this, e );
        }

        #region ISerializable Members

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomColorsCollection"/> class as part of a serialization operation.
        /// </summary>
        /// <param name="info">Represents the name and value pairs used to serialize this object.</param>
        /// <param name="context">The source for this serialization.</param>
        public CustomColorsCollection( SerializationInfo info, StreamingContext context )
        {
            // Iterate over all the serialized values and reinitialize the collection entry by entry
            SerializationInfoEnumerator iterator = info.GetEnumerator();
            while ( iterator.MoveNext() )
            {
                SerializationEntry entry = iterator.Current;

                // Colors are restored in enumeration order, not by parsing the "0", "1", … names
                // written by GetObjectData. Color.Empty is the default passed for an entry that
                // cannot be read.
                Color color = Infragistics.Shared.Serialization.Utils.DeserializeProperty<Color>( entry, Color.Empty );
                // Add raises CollectionChanged for each entry, but during construction no handler
                // can be attached yet.
                this.Add( color ); 
            }
        }

        void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
        {
            this.GetObjectData( info, context );
        }

        /// <summary>
        /// Populates the specified serialization info object with the data needed to serialize this instance.
        /// </summary>
        /// <param name="info">Represents the name and value pairs to serialize. Use it to <see cref="SerializationInfo.AddValue(string,object)"/> as many values as needed.</param>
        /// <param name="context">The source and destination context for this serialization.</param>
        [SecurityPermission( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter )]
        protected virtual void GetObjectData( SerializationInfo info, StreamingContext context )
		{
            // Each color is stored under its index as the name, so three colors become entries
            // "0", "1" and "2".
            for ( int i = 0; i < this.Count; i++ )
                Infragistics.Shared.Serialization.Utils.SerializeProperty( info, i.ToString(), this[i] );
        }

        #endregion ISerializable Members
    }
}
