/*
 * Measures and caches the pixel size of each item in a value list so the dropdown can lay out rows
 * without remeasuring every time. Sizes are kept in a dictionary keyed by item, where Size.Empty
 * marks an entry that still needs measuring. GetItemSize fills entries lazily from the owner
 * control's font, the resolved appearance, the image, touch metrics, borders, the checkbox and the
 * MeasureValueListItem event. The collection, property and owner-font handlers only reset entries
 * to Empty and flag the dropdown's scroll manager dirty. GetItemHeightInfo derives and caches
 * whether all rows share one height, and Dispose unhooks the events attached by the constructor
 * and the cache property.
 */
using System;
using System.Collections.Generic;
using _Control = System.Windows.Forms.Control;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Touch;
using Infragistics.Win.UltraWinScrollBar;
using Infragistics.Win.AppStyling;


using System.Drawing;


using System.Windows.Forms;


namespace Infragistics.Win
{
    internal class ValueListItemMetrics
    {
        /// <summary>
        /// Measured in place of an item's display text when that text is empty, so a text row still
        /// gets a real height.
        /// </summary>
        internal const string       genericHeightMeasurementString  = "Wj";
        /// <summary>
        /// Only the Height is used: GetItemSize adds it twice, above and below, to the image height
        /// of picture rows.
        /// </summary>
        internal static readonly Size imagePadding                  = new Size(0, 1);
        /// <summary>
        /// Pixels added to every measured text width in GetItemSize.
        /// </summary>
        internal const int          textMeasurementErrorCorrection  = 2;

        private ValueList                                   valueList;
        /// <summary>
        /// Maps each item to its last measured size, with Size.Empty meaning the item is unmeasured
        /// or dirty. It is created lazily by the ValueListItemsSizeCache property, so code outside
        /// that property must allow for null.
        /// </summary>
        private Dictionary<ValueListItem, Size>      valueListItemSizeCache;
        /// <summary>
        /// The owner control whose FontChanged event is hooked. It is kept so the handler can be
        /// moved when the value list gets a different owner control.
        /// </summary>
        private _Control                                    cachedValueListOwnerControl;
        /// <summary>
        /// The owner display style seen by the cache property on its last read. A different value
        /// there dirties every entry.
        /// </summary>
        private EmbeddableElementDisplayStyle               lastCachedDisplayStyle;

        /// <summary>
        /// The font baseline that VerifyValueListItemSizeCache compares against on each call. It
        /// stays null until the first verification records it.
        /// </summary>
        private FontData                                    lastOwnerFontData;
        private bool                                        lastTouchModeEnabled;
        /// <summary>
        /// The cached result of GetItemHeightInfo, as the fixed-height flag and the height. Null
        /// forces a recompute, and any sub-object change, owner font change or
        /// ResetCachedItemHeightInfo call clears it.
        /// </summary>
        private Tuple<bool, int>                            cachedItemHeightInfo;

        public ValueListItemMetrics(ValueList valueList)
        {
            if (valueList == null)
            {
                throw new ArgumentNullException("valueList");
            }

            this.valueList = valueList;

            // Watches the list's sub-object changes so the cached height info is dropped whenever
            // anything in the list changes.
            this.HookPropertyChanged(true);

            IValueListOwner owner = this.valueList.Owner;
            if (owner != null && owner.Control != null)
            {
                // Hooks the current owner control's font now. The cache property may later unhook
                // and rehook it when it adopts the control.
                this.HookFontChanged( owner.Control, true );
            }
        }

        private void HookPropertyChanged(bool hook)
        {
            SubObjectPropChangeEventHandler subObjectPropChangeHandler = new SubObjectPropChangeEventHandler(this.valueList_SubObjectPropChanged);
            // Removing first keeps the handler registered at most once even if hooking is
            // repeated, because delegates with the same target and method compare equal.
            valueList.SubObjectPropChanged -= subObjectPropChangeHandler;

            if (hook)
            {
                valueList.SubObjectPropChanged += subObjectPropChangeHandler;
            }
        }

        private void valueList_SubObjectPropChanged(PropChangeInfo propChange)
        {
            // Only the row-height summary is invalidated here. Per-item sizes are handled by the
            // more specific change handlers.
            this.cachedItemHeightInfo = null;
        }

        internal void Dispose()
        {
            this.HookPropertyChanged(false);

            // Unhooks both the cached control and the current owner control, because they differ
            // when the owner changed after the cache was last read. Removing a handler that is not
            // attached does nothing.
            this.HookFontChanged(this.cachedValueListOwnerControl, false);

            IValueListOwner owner = this.valueList.Owner;
            if (owner != null)
                this.HookFontChanged(owner.Control, false);
        }

        private void HookFontChanged(_Control control, bool hook)
        {
            if (control == null)
                return;

            if (hook)
                control.FontChanged += new EventHandler(this.OnValueListOwnerControlFontChanged);
            else
                control.FontChanged -= new EventHandler(this.OnValueListOwnerControlFontChanged);
        }

        /// <summary>
        /// An added or removed item adjusts only that item's entry. Any other collection change
        /// clears and rebuilds the whole cache and closes an open dropdown. In every case an open
        /// dropdown's child elements are dirtied so they are positioned again.
        /// </summary>
        internal void OnValueListItemsCollectionContentsChanged(object sender, ValueListChangedEventArgs e)
        {
            switch (e.ChangeType)
            {
                case ValueListChangeType.ItemAdded:
                case ValueListChangeType.ItemRemoved:
                    this.DirtyCachedValueListItemSize(e.ValueListItem);
                    break;
                default:
                    this.InitializeValueListItemsSizeCache(true);

                    // If the owning valuelist items collection
                    // is changed while the dropdown is up, close it.
                    //
                    if (this.valueList.HasDropDownControlBeenCreated && this.valueList.DropDown.IsDroppedDown)
                        valueList.DropDown.DoCloseUp();

                    break;
            }

            if (this.valueList.HasDropDownControlBeenCreated && this.valueList.DropDown.IsDroppedDown)
                valueList.DropDown.UIElement.DirtyChildElements();
        }

        /// <summary>
        /// Marks every current item unmeasured but keeps the dictionary keys (rebuild false), since
        /// the set of items has not changed.
        /// </summary>
        private void OnValueListOwnerControlFontChanged(object sender, EventArgs e)
        {
            this.ResetCachedItemHeightInfo();

            // then reset the cache.
            this.InitializeValueListItemsSizeCache(false);
        }

        /// <summary>
        /// Item-level changes to DataValue, DisplayText or font dirty only that item. List-level
        /// font or display-style changes dirty every item, and all other properties are ignored.
        /// When the source chain holds an item, the item branch wins.
        /// </summary>
        internal void OnValueListPropertyChanged( PropChangeInfo propChangeInfo )
        {
            ValueListItem valueListItem = propChangeInfo.FindSource(typeof(ValueListItem)) as ValueListItem;
            ValueList valueList = propChangeInfo.FindSource(typeof(ValueList)) as ValueList;

            if (valueListItem != null)
            {
                bool isDataValueProperty = (null != propChangeInfo.FindPropId(ValueListPropIds.DataValue));
                bool isDisplayTextProperty = (null != propChangeInfo.FindPropId(ValueListPropIds.DisplayText));
                bool isFontProperty = (null != propChangeInfo.FindPropId(AppearancePropIds.FontData));

                if (isDataValueProperty || isDisplayTextProperty || isFontProperty)
                {
                    DirtyCachedValueListItemSize(valueListItem);
                }
            }
            else if (valueList != null)
            {
                bool isFontProperty = (null != propChangeInfo.FindPropId(AppearancePropIds.FontData));
                bool isDisplayStyleProp = (null != propChangeInfo.FindPropId(ValueListPropIds.DisplayStyle));

                if (isFontProperty || isDisplayStyleProp)
                {
                    // We need to rebuild the cache when the owning valuelist's font changes
                    // because at any point the cached item might have been the Parent's font
                    // rather than it's own font.
                    this.InitializeValueListItemsSizeCache(false);
                }
            }

        }

        /// <summary>
        /// With rebuild true the dictionary is cleared and refilled with every current item set to
        /// Empty. With false, existing keys stay and only current items are reset or added.
        /// Example: cache {A: 20x15, B: 30x15}, items [A, C], rebuild false gives {A: Empty, B:
        /// 30x15, C: Empty}.
        /// </summary>
        internal void InitializeValueListItemsSizeCache(bool rebuild)
        {
            ValueListItemsCollection valueListItems = this.valueList.ValueListItems;

            // Uses the field directly when it exists so the property getter, which itself calls
            // this method, is not re-entered. When the field is null, the getter creates it and
            // runs a full rebuild before this call continues.
            Dictionary<ValueListItem, Size> hashtable = 
                this.valueListItemSizeCache == null ? this.ValueListItemsSizeCache : this.valueListItemSizeCache;

            if (rebuild == true)
                hashtable.Clear();

            for (int i = 0, count = valueListItems.Count; i < count; i++)
            {
                ValueListItem item = valueListItems[i];
                if (rebuild || hashtable.ContainsKey(item) == false)
                    hashtable.Add(item, Size.Empty);
                else
                    hashtable[item] = Size.Empty;
            }


            // Set the IsDirty flag on the dropdown
            if (this.valueList.HasDropDownControlBeenCreated)
                this.valueList.DropDown.ScrollManager.IsDirty = true;
        }

        /// <summary>
        /// Reconciles one item's entry with whether the item currently belongs to this list. A
        /// departed item is dropped, a new one is added as Empty and an existing one is reset. An
        /// item in neither the list nor the cache is left alone.
        /// </summary>
        private void DirtyCachedValueListItemSize( ValueListItem item )
        {
            /* Adjust the cached item size to reflect the new item in the collection.  If the item
             * already existed in the collection just dirty the metrics. Otherwise added it to the
             * cached item sizes collection
             */
            if (item != null)
            {
                ValueListItemsCollection valueListItems = this.valueList.ValueListItems;
                Dictionary<ValueListItem, Size> hashtable = this.ValueListItemsSizeCache;

                // Membership is judged by the item's own collection reference rather than by
                // searching the collection.
                bool containedInList = item.ValueListItemsCollection != null && 
                                        item.ValueListItemsCollection == valueListItems;

                bool containedInCache = hashtable.ContainsKey(item);

                if (containedInList == false && containedInCache == true)
                {
                    hashtable.Remove(item);
                }
                else if (containedInList == true && containedInCache == false)
                {
                    hashtable.Add(item, Size.Empty);
                }
                else if (containedInList == true && containedInCache == true)
                {
                    hashtable[item] = Size.Empty;
                }
            }


            // Set the IsDirty flag on the dropdown
            if (this.valueList.HasDropDownControlBeenCreated)
                this.valueList.DropDown.ScrollManager.IsDirty = true;
        }

        /// <summary>
        /// Measures from index 0, verifies the cache first and lets the measuring code create and
        /// dispose its own Graphics.
        /// </summary>
        public Size GetItemSize(ValueListItem valueListItem)
        {
            return this.GetItemSize( valueListItem, 0, true, null );
        }

        /// <summary>
        /// Returns Empty when there is no owner control or when the item has no cache entry. A
        /// non-empty cached size is returned as is. Otherwise the size is built from text, image,
        /// touch minimum, borders, checkbox, ItemHeight and the measure event, and then stored.
        /// startIndex only speeds up the item's index lookup.
        /// </summary>
        internal Size GetItemSize( ValueListItem valueListItem, int startIndex, bool verifyValueListItemSizeCache = true, Graphics owningControlGraphics = null )
        {
            IValueListOwner owner = this.valueList.Owner;
            // Don't do any calculations unless we have a control from the owner
            //
            _Control owningControl = owner != null ? owner.Control : null;
            if (owningControl == null)
                return Size.Empty;

            bool touchModeEnabled = false;
            IUltraControlElement isle = owningControl as IUltraControlElement;
            if (isle != null)
                touchModeEnabled = isle.MainUIElement.AreTouchMetricsEnabled;

            if ( verifyValueListItemSizeCache )
                this.VerifyValueListItemSizeCache(owningControl, touchModeEnabled);

            Dictionary<ValueListItem, Size> hashtable = this.ValueListItemsSizeCache;

            // A null item passes this test and is measured as a generic row, with empty text and
            // the owner's default border. That result is never cached.
            if (valueListItem == null || hashtable.ContainsKey(valueListItem) == true)
            {
                Size partialHeight = valueListItem == null ? Size.Empty : hashtable[valueListItem];

                // A size that really measures 0x0 also counts as empty, so it is measured again on
                // every call.
                if (partialHeight.IsEmpty)
                {
                    // A Graphics created here is disposed at the end, while one passed in by the
                    // caller is left for the caller to release.
                    Graphics graphics = owningControlGraphics == null ? owningControl.CreateGraphics( ) : owningControlGraphics;
                    
                    Size size = Size.Empty;

                    AppearancePropFlags flags = 
                        AppearancePropFlags.FontName
                        | AppearancePropFlags.Image
                        | AppearancePropFlags.FontBold
                        | AppearancePropFlags.FontItalic
                        | AppearancePropFlags.FontUnderline
                        | AppearancePropFlags.FontStrikeout
                        | AppearancePropFlags.FontSize;

                    // Resolves only the font and image parts of the item's appearance, with the
                    // list supplying inherited values.
                    AppearanceData appearance = ValueList.GetResolvedAppearance(valueListItem, this.valueList, flags);

                    Font itemFont = null;

                    // Picture style skips text measuring, so the size starts at 0x0 and the image
                    // alone sets it.
                    if ( this.valueList.DisplayStyle != ValueListDisplayStyle.Picture)
                    {
                        Font font = null;

                        // The method already returned when there was no owner control, so the font
                        // here is always the owner control's font.
                        if (owner != null)
                            font = owningControl == null ? _Control.DefaultFont : owningControl.Font;

                        if (appearance.HasFontData)
                        {
                            // Kept in itemFont so it can be disposed after measuring. The owner's
                            // font is only borrowed and is not disposed.
                            itemFont = appearance.CreateFont(font);
                            if (itemFont != null)
                                font = itemFont;
                        }

                        // Handle the case where the user sets the regular display
                        // and the item has no display text. We want to ensure
                        // a text height in this case so we'll use a reference 
                        // character.
                        //
                        string textToDraw = valueListItem == null ? string.Empty : valueListItem.DisplayString;

                        if (textToDraw.Length == 0)
                            textToDraw = genericHeightMeasurementString;

                        // If measuring throws, the size stays 0x0 and the image, border and
                        // checkbox steps still run.
                        try
                        {
                            // Ceiling rounds each dimension up, and then width gets the
                            // correction. Example: 37.2 x 13.6 becomes 38 x 14 and then 40 x 14.
                            Size textSize = Size.Ceiling(DrawUtility.MeasureString(graphics, textToDraw, font, DrawUtility.GetGdiDrawStringFlags(this.valueList.Owner)));

                            textSize.Width += textMeasurementErrorCorrection;	// error correction
                            size = textSize;
                        }
                        catch {}
                    }

                    if (this.valueList.DisplayPicture)
                    {
                        // Owner is non-null here because the owner control was required above.
                        Image image = appearance.GetImage(owner.ImageList);
                        Size imageSize = Size.Empty;

                        // The logic for scaling the image is factored into
                        // the method so we could use it elsewhere (in drawing).
                        //
                        if (image != null)
                            imageSize = this.GetImageSize(size.Height, image.Size);


                        // Padding is added even without an image, so with DisplayPicture every row
                        // is at least 2 pixels tall.
                        imageSize.Height += imagePadding.Height * 2;

                        size.Width += imageSize.Width;
                        // Example: text 40x14 and a 16x16 image. GetImageSize(14) gives 12x12 and
                        // padding makes it 12x14, so the size becomes 52x14.
                        size.Height = Math.Max(size.Height, imageSize.Height);

                    }

                    // Raises each dimension separately to the touch-friendly minimum, leaving
                    // larger sizes unchanged.
                    if (touchModeEnabled)
                    {
                        Size tis = TouchUtilities.GetTouchElementSize( owningControl, TouchElementSizes.InfrequentUse );
                        size.Width = Math.Max( size.Width, tis.Width );
                        size.Height = Math.Max( size.Height, tis.Height );
                    }

                    // A null item has no border style of its own, so the owner's default is used.
                    UIElementBorderStyle borderStyle = valueListItem == null ? ValueListItem.GetBorderStyle(owner) : valueListItem.BorderStyle;
                    UIElementBorderWidths borders = DrawUtility.CalculateBorderWidths(borderStyle, ValueListItem.BorderSides);
                    size.Width += borders.Left + borders.Right;
                    size.Height += borders.Top + borders.Bottom;

                    // Widens the row by the checkbox slot and raises its height to the slot height
                    // when a checkbox is shown.
                    this.AdjustSizeForCheckBox(ref size);

                    // Added support for determining when the item height is specified.
                    //
                    int itemHeight = this.valueList.ItemHeight;
                    // A positive ItemHeight replaces the computed height outright while leaving
                    // width alone. It is applied before the event, so handlers see it.
                    if (itemHeight > 0)
                    {
                        size.Height = itemHeight;
                    }

                    if (valueListItem != null)
                    {
                        // Get the index of the value list item. Use start index so we don't have to 
                        // iterate from the beginning.
                        // 
                        int itemIndex = valueList.ValueListItems.IndexOf( valueListItem, startIndex );
                        MeasureItemEventArgs measureItemEventArgs = new MeasureItemEventArgs( graphics, itemIndex, size.Height );
                        measureItemEventArgs.ItemWidth = size.Width;

                        MeasureValueListItemEventArgs e = new MeasureValueListItemEventArgs( measureItemEventArgs, valueListItem, appearance );
                        this.valueList.FireMeasureValueListItem( e );
                        // A handler that turns off default measuring supplies both width and
                        // height, which replace everything computed above.
                        if ( ! e.DoDefaultMeasuring )
                            size = new Size( e.MeasureItemEventArgs.ItemWidth, e.MeasureItemEventArgs.ItemHeight );
                    }

                    if (itemFont != null)
                        itemFont.Dispose();

                    if ( null != graphics && graphics != owningControlGraphics )
                        graphics.Dispose();

                    partialHeight = size;

                    // Only real items are stored. A null-item measurement is recomputed on each
                    // call.
                    if (valueListItem != null)
                        hashtable[valueListItem] = partialHeight;
                }

                return partialHeight;
            }

            // An item without an entry, such as one from another list, measures as Empty.
            return Size.Empty;
        }

        /// <summary>
        /// Fits the image within itemHeight minus 2 while keeping its aspect ratio. Example:
        /// itemHeight 14 and 32x24 gives width 32*12/24 = 16 and height 12. With ScaleImage.Always
        /// smaller images grow too, so 10x8 gives 15x12. An itemHeight of 2 or less returns the
        /// image unchanged.
        /// </summary>
        public Size GetImageSize(int itemHeight, Size imageSize)
        {
            Size size = imageSize;

            // Return the image size as is if ScaleImage is set to
            // ScaleImage.Never.
            //
            if ( ScaleImage.Never == this.valueList.ScaleItemImage )
                return size;
                
            if (itemHeight > 2)
            {
                if (size.Height > itemHeight - 2 || this.valueList.ScaleItemImage == ScaleImage.Always)
                {
                    size.Width = (int)(size.Width * ((double)(itemHeight - 2) / (double)size.Height));
                    size.Height = itemHeight - 2;
                }
            }

            return size;
        }

        /// <summary>
        /// fixedHeight is true when every item measures the same height as the first, and
        /// itemHeight is then that height. An empty list is fixed with height 0. A mismatch returns
        /// false and 0, which the finally block still caches when the list has an owner.
        /// </summary>
        internal void GetItemHeightInfo( out bool fixedHeight, out int itemHeight )
        {
            if ( null != this.cachedItemHeightInfo )
            {
                fixedHeight = this.cachedItemHeightInfo.Item1;
                itemHeight = this.cachedItemHeightInfo.Item2;
                return;
            }
            fixedHeight = false;
            itemHeight = 0;

            ValueListItemsCollection valueListItems = this.valueList.ValueListItems;

            int count = valueListItems.Count;

            if (count == 0)
            {
                fixedHeight = true;
                return;
            }

            // Items without their own font or image are assumed to share one height. The first
            // such item after index 0 is measured and later ones reuse its height, which stays -1
            // until then.
            int standardHeight = -1;

            IValueListOwner owner = this.valueList.Owner;
            _Control owningControl = owner != null ? owner.Control : null;

            // We have to verify value list item size cache before calculating anything
            // for the first time.
            //
            this.VerifyValueListItemSizeCache( );

            // Obtain the Graphics of the owner control in order to avoid having to create
            // and subsequently dispose a graphics object for every item.
            //
            Graphics ownerGraphics = null != owningControl ? DrawUtility.GetCachedGraphics( owningControl ) : null;

            // The first item's height is the reference every other row must match.
            Size size = GetItemSize( valueListItems[0], 0, false, ownerGraphics );

            int firstItemHeight = size.Height;

            try
            {
                // A hooked MeasureValueListItem handler may size each item differently, so then
                // every item is measured individually.
                bool measuringAllItems = valueList.IsMeasureValueListItemEventHooked();

                for (int i = 1; i < count; i++)
                {
                    ValueListItem item = valueListItems[i];

                    // Whether the item "has standard height" depends upon
                    // if we are measuring all items. If so, then the standard
                    // height is irrelevant.
                    //
                    bool isStandardHeightItem = measuringAllItems == false && 
                                                this.IsItemStandardHeightItem(item);

                    // A positive standardHeight means a standard item was already measured, so
                    // this one reuses its height without measuring.
                    if (standardHeight > 0 && isStandardHeightItem)
                    {
                        size.Height = standardHeight;
                    }
                    else
                    {
                        size = GetItemSize( item, i, false, ownerGraphics );

                        // if its a standard height item, save this height
                        if (isStandardHeightItem)
                            standardHeight = size.Height;
                    }

                    // Stops at the first differing height. The finally block still releases the
                    // graphics and caches the result.
                    if (size.Height != firstItemHeight)
                        return;
                }

                fixedHeight = true;
                itemHeight = firstItemHeight;
            }
            finally
            {
                // Release the cached graphics for the control's handle.
                //
                if ( null != ownerGraphics )
                    DrawUtility.ReleaseCachedGraphics( ownerGraphics );

                // Only cache the value if there is an owner, ie. control associated with us.
                //
                if ( null != this.valueList.Owner )
                    this.cachedItemHeightInfo = new Tuple<bool, int>( fixedHeight, itemHeight );
            }
        }

        /// <summary>
        /// Sums the left and right border widths and the top and bottom widths of the dropdown
        /// element, giving Empty when there is no control or element.
        /// </summary>
        public static Size GetBorderSize(ValueListDropDown control)
        {
            Size borderSize = Size.Empty;

			// The control parameter could be null under certain circumstances
			//
			ValueListDropDownUIElement dropDownElement = control == null ? null : control.UIElement;

			if (dropDownElement != null)
            {
                UIElementBorderWidths widths = DrawUtility.CalculateBorderWidths(dropDownElement.BorderStyle);

                borderSize.Width = widths.Left + widths.Right;
                borderSize.Height = widths.Top + widths.Bottom;
            }

            return borderSize;
        }

        /// <summary>
        /// Reserves a divider height only when the dropdown shows MRU items, and 0 otherwise.
        /// </summary>
        public static int GetMruDividerHeight(ValueListDropDown control)
        {
            if (control == null || control.HasMRUItems == false)
                return 0;

            return 5;
        }

        /// <summary>
        /// Subtracts the borders, a needed vertical scrollbar and the MRU divider from the control
        /// size. Example: 200x150 with 2x2 borders, a 17-pixel scrollbar and a 5-pixel divider
        /// gives 181x143.
        /// </summary>
        public static Size GetItemAreaSize(ValueListDropDown control)
        {
            Size size = Size.Empty;

            if (control != null)
            {
                size = control.Size;
                Size borderSize = GetBorderSize(control);

                int mruDividerHeight = GetMruDividerHeight(control);

                ComponentRole componentRole = control.ComponentRole;

                ValueListDropDownScrollManager scrollManager = control.ScrollManager;

                int scrollBarWidth;

                // When the ComponentRole is null, the scroll bar will have trouble calculating the width,
                // so the system scroll bar width is used instead.
                if (componentRole != null && scrollManager != null)
                {
                    ScrollBarLook lookForWidthCalculation =
													scrollManager.HasVScrollBarInfo ?
													scrollManager.VScrollBarInfo.GetScrollBarLookIfAllocated() : null;

                    scrollBarWidth = ScrollBarLook.GetVerticalScrollBarWidthResolved( control, lookForWidthCalculation, control.ComponentRole );
                }
                else
                {
                    scrollBarWidth = ScaledSystemInformation.GetVerticalScrollBarWidth(control);
                }

                // The scrollbar need is judged against the full control height, before borders and
                // divider are subtracted.
                int actualWidth = control.ScrollManager.NeedsVerticalScrollbar(size.Height) == false ? 0 : scrollBarWidth;

                size.Width -= actualWidth + borderSize.Width;
                size.Height -= borderSize.Height + mruDividerHeight;
            }

            return size;
        }

        /// <summary>
        /// Adds the checkbox width plus padding to the row and raises the height to the padded
        /// checkbox height. Example: 52x14 with a 13x13 box and padding totals of 4 by 2 gives
        /// 69x15.
        /// </summary>
        internal void AdjustSizeForCheckBox(ref Size size)
        {
            ValueListDropDown.CheckBoxInfo checkBoxInfo = this.valueList.CheckBoxInfo;

            if (checkBoxInfo == null)
                return;

            if (checkBoxInfo.Style == ValueListCheckStyle.None)
                return;

            VAlign vAlign = VAlign.Middle;
            HAlign hAlign = HAlign.Left;

            AppearanceData.HVAlignFromContentAlignment(checkBoxInfo.Alignment, out hAlign, out vAlign);

            if (hAlign == HAlign.Center)
                hAlign = HAlign.Left;

            Margins margins = checkBoxInfo.Padding;

            Size checkBoxSize = checkBoxInfo.Size;

            checkBoxSize.Width += margins.Width;
            checkBoxSize.Height += margins.Height;

            size.Width += checkBoxSize.Width;
            size.Height = Math.Max(size.Height, checkBoxSize.Height);
        }


        /// <summary>
        /// Compares against the display style recorded when the cache property was last read.
        /// </summary>
        internal bool HasDisplayStyleChanged(EmbeddableElementDisplayStyle currentValue)
        {
            return this.lastCachedDisplayStyle == currentValue ? false : true;
        }

        internal void ResetCachedItemHeightInfo()
        {
            this.cachedItemHeightInfo = null;
        }

        /// <summary>
        /// Reserves a checkbox slot (box plus padding) inside containingRect and returns the box
        /// itself, offset by the left and top padding. For left or right alignment it narrows
        /// containingRect by the slot width, and centre alignment is treated as left. Example:
        /// (0,0,100,20), 13x13 box, padding left 2, top 1, totals 4x2, middle-left gives
        /// (2,4,13,13) and containingRect becomes (17,0,83,20).
        /// </summary>
        internal Rectangle GetCheckBoxRect(ref Rectangle containingRect)
        {
            ValueListDropDown.CheckBoxInfo checkBoxInfo = this.valueList.CheckBoxInfo;

            if (checkBoxInfo == null)
                return Rectangle.Empty;

            if (checkBoxInfo.Style == ValueListCheckStyle.None)
                return Rectangle.Empty;

            Rectangle rect = Rectangle.Empty;
            Rectangle potentialRect = Rectangle.Empty;

            Margins margins = checkBoxInfo.Padding;

            Size checkBoxSize = checkBoxInfo.Size;

            checkBoxSize.Width += margins.Width;
            checkBoxSize.Height += margins.Height;

            VAlign vAlign = VAlign.Middle;
            HAlign hAlign = HAlign.Left;

            AppearanceData.HVAlignFromContentAlignment(checkBoxInfo.Alignment, out hAlign, out vAlign);

            if (hAlign == HAlign.Center)
                hAlign = HAlign.Left;

            potentialRect = containingRect;

            switch (hAlign)
            {
                case HAlign.Left:
                    potentialRect.X = containingRect.X;
                    // Left alignment moves the remaining area right past the slot, while right
                    // alignment below only shortens it.
                    containingRect.X += checkBoxSize.Width;
                    containingRect.Width -= checkBoxSize.Width;
                    break;
                case HAlign.Right:
                    potentialRect.X = containingRect.Right - checkBoxSize.Width;
                    containingRect.Width -= checkBoxSize.Width;
                    break;
            }

            switch (vAlign)
            {
                case VAlign.Top:
                    potentialRect.Y = containingRect.Y;
                    break;
                case VAlign.Middle:
                    // Offsets from the copied Y, and integer division rounds each half down: 20/2
                    // - 15/2 = 3.
                    potentialRect.Y += containingRect.Height / 2 - checkBoxSize.Height / 2;
                    break;
                case VAlign.Bottom:
                    potentialRect.Y = containingRect.Bottom - checkBoxSize.Height;
                    break;
            }

            potentialRect.Size = checkBoxSize;
            rect = potentialRect;
            rect.Size = checkBoxInfo.Size;
            rect.X += margins.Left;
            rect.Y += margins.Top;

            return rect;
        }

        /// <summary>
        /// Does nothing when the list has no owner control.
        /// </summary>
        internal void VerifyValueListItemSizeCache()
        {
            IValueListOwner valueListOwner = this.valueList.Owner;
            Control ownerControl = null != valueListOwner ? valueListOwner.Control : null;
            this.VerifyValueListItemSizeCache( ownerControl );
        }

        private void VerifyValueListItemSizeCache( Control ownerControl )
        {
            if ( null == ownerControl )
                return;

            bool touchModeEnabled = false;
            IUltraControlElement isle = ownerControl as IUltraControlElement;

            if ( isle != null )
                touchModeEnabled = isle.MainUIElement.AreTouchMetricsEnabled;

            this.VerifyValueListItemSizeCache( ownerControl, touchModeEnabled );
        }

        /// <summary>
        /// Dirties every entry when the resolved list font or the touch mode differs from the last
        /// call. Nothing happens before the dictionary exists, and the first call with a cache only
        /// records the font baseline.
        /// </summary>
        private void VerifyValueListItemSizeCache( Control ownerControl, bool touchModeEnabled )
        {
            if (this.valueListItemSizeCache != null)
            {
                bool dirty = false;

                // The ownerControl will not be null because the callers check for it
                // before calling this method.
                //
                
                Font ownerFont = ownerControl.Font;

                AppearancePropFlags flags = AppearancePropFlags.FontData;

                AppearanceData appearance = ValueList.GetResolvedAppearance( null, this.valueList, flags );

                FontData fontData = appearance.HasFontData ? appearance.FontData : null;

                if ( null == this.lastOwnerFontData )
                    this.lastOwnerFontData = null != fontData ? fontData : FontData.FromFont( ownerFont );
                else
                {
                    if ( null != fontData )
                    {
                        // Fills the unset parts of the list's font data from the owner font, so
                        // the comparison covers the effective font.
                        fontData.MergeFont( ownerFont, false );
                        dirty = ! this.lastOwnerFontData.IsSameFont( fontData );
                    }
                    else
                    {
                        dirty = ! this.lastOwnerFontData.IsSameAs( ownerFont );
                    }

                    // The baseline is replaced on every call, so the next call compares against
                    // the font seen now.
                    if ( null != fontData )
                        this.lastOwnerFontData = fontData;
                    else
                        this.lastOwnerFontData.MergeFont( ownerFont, true );
                }
                
                dirty = dirty || ( touchModeEnabled != this.lastTouchModeEnabled );
                this.lastTouchModeEnabled = touchModeEnabled;
             
                
                if ( dirty )
                {
                    // The owner control font has changed so recalculate the heights.
                    this.InitializeValueListItemsSizeCache( false );
                }
            }
        }

        /// <summary>
        /// Marks one item unmeasured only when the cache already holds entries. The indexer adds
        /// the key if it is missing, and the scroll manager is not flagged here.
        /// </summary>
        internal void ResetValueListItemSizeCache(ValueListItem item)
        {
            if (this.valueListItemSizeCache != null && this.valueListItemSizeCache.Count > 0)
            {
                this.valueListItemSizeCache[item] = Size.Empty;
            }
        }

        /// <summary>
        /// An item is standard when its own appearance sets neither font data nor an image, so it
        /// should measure like any other plain item.
        /// </summary>
        private bool IsItemStandardHeightItem(ValueListItem item)
        {
            if (item.HasAppearance)
            {
                AppearanceBase appearance = item.Appearance;

                if (appearance.HasFontData)
                    return false;

                if (appearance.Image != null)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Creates and fully builds the cache on first read. Each read also follows changes of
        /// owner control and display style, dirtying every entry when either changes.
        /// </summary>
        public Dictionary<ValueListItem, Size> ValueListItemsSizeCache
        {
            get
            {
                if (this.valueListItemSizeCache == null)
                {
                    this.valueListItemSizeCache = new Dictionary<ValueListItem, Size>(this.valueList.ValueListItems.Count);
                    this.InitializeValueListItemsSizeCache(true);
                }

                bool dirtyCache = false;
                IValueListOwner owner = this.valueList.Owner;
                Control ownerControl = owner == null ? null : owner.Control;

                bool hasOwnerControlChanged = ownerControl != this.cachedValueListOwnerControl;

                // On first adoption the field is set here, and because the change was detected
                // before this step, the block below still unhooks and rehooks the same control.
                // That leaves one subscription and dirties the cache once.
                if (this.cachedValueListOwnerControl == null && ownerControl != null)
                    this.cachedValueListOwnerControl = ownerControl;

                // An owner control that becomes null is ignored, so the old control stays cached
                // and hooked.
                if ( this.cachedValueListOwnerControl != null && 
                    ownerControl != null && 
                    hasOwnerControlChanged )
                {
                    this.HookFontChanged(this.cachedValueListOwnerControl, false);
                    this.cachedValueListOwnerControl = ownerControl;
                    this.HookFontChanged(this.cachedValueListOwnerControl, true);
                    dirtyCache = true;
                }

                EmbeddableElementDisplayStyle displayStyle = owner == null ? EmbeddableElementDisplayStyle.Default : owner.DisplayStyle;

                if (this.lastCachedDisplayStyle != displayStyle)
                {
                    dirtyCache = true;
                    this.lastCachedDisplayStyle = displayStyle;
                }

                if (dirtyCache)
                    this.InitializeValueListItemsSizeCache(false);

                return this.valueListItemSizeCache;
            }
        }
    }
}
