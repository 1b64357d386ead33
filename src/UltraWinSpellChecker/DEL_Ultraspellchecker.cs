/*
 * Declares the handler signatures for the spell checker's seven events, each pairing the sender
 * with its own event-args type. Every delegate is marked ComVisible(false), so none is exposed to
 * COM.
 */
namespace Infragistics.Win.UltraWinSpellChecker
{
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void NoErrorsFoundEventHandler( object sender, NoErrorsFoundEventArgs e );

    [ComVisible(false)]
    public delegate void SpellCheckDialogClosedEventHandler( object sender, SpellCheckDialogClosedEventArgs e );

    [ComVisible(false)]
    public delegate void SpellCheckDialogOpeningEventHandler( object sender, SpellCheckDialogOpeningEventArgs e );

    [ComVisible(false)]
    public delegate void SpellCheckedEventHandler( object sender, SpellCheckedEventArgs e );

    [ComVisible(false)]
    public delegate void SpellCheckingEventHandler( object sender, SpellCheckingEventArgs e );

    /// <summary>
    /// As in the other handlers, the sender is typed as object, so a handler must cast it to reach
    /// the component that raised the event.
    /// </summary>
    [ComVisible(false)]
    public delegate void SpellErrorEventHandler( object sender, SpellErrorEventArgs e );

    [ComVisible(false)]
    public delegate void WordCorrectedEventHandler( object sender, WordCorrectedEventArgs e );
}
