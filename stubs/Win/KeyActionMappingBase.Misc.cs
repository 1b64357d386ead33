// Stand-in for the Win framework's key-to-action mappings: matching a mapping to a key and state, and the mappings collection base.
using System;
using System.Collections;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// Associates a key with an action of a control, allowed in some states of the control only.
	/// </summary>
	public abstract partial class KeyActionMappingBase
	{
		/// <summary>
		/// True when the mapping applies to the key in the state with the modifiers down.
		/// </summary>
		public bool IsMatch(Keys keyCode, long currentState, SpecialKeys specialKeys)
		{
			return keyCode == this.keyCode
				&& (currentState & this.stateRequired) == this.stateRequired
				&& (currentState & this.stateDisallowed) == 0
				&& (specialKeys & this.specialKeysRequired) == this.specialKeysRequired
				&& (specialKeys & this.specialKeysDisallowed) == 0;
		}

		/// <summary>
		/// The modifier keys of a key event.
		/// </summary>
		public static SpecialKeys GetSpecialKeys(Keys keyData)
		{
			SpecialKeys keys = 0;
			if ((keyData & Keys.Shift) == Keys.Shift)
				keys |= SpecialKeys.Shift;
			if ((keyData & Keys.Control) == Keys.Control)
				keys |= SpecialKeys.Ctrl;
			if ((keyData & Keys.Alt) == Keys.Alt)
				keys |= SpecialKeys.Alt;
			return keys;
		}
	}

	/// <summary>
	/// The key action mappings of a control.
	/// </summary>
	public abstract class KeyActionMappingsBase : IEnumerable
	{
		private ArrayList mappings = new ArrayList();

		/// <summary>Adds a mapping.</summary>
		protected int InternalAdd(KeyActionMappingBase mapping)
		{
			if (mapping == null)
				throw new ArgumentNullException("mapping");
			return this.mappings.Add(mapping);
		}

		/// <summary>The mapping at the index.</summary>
		protected KeyActionMappingBase GetItem(int index)
		{
			return (KeyActionMappingBase)this.mappings[index];
		}

		/// <summary>Removes every mapping.</summary>
		public void Clear()
		{
			this.mappings.Clear();
		}

		/// <summary>
		/// Returns the first mapping that applies to the key in the state with the modifiers down, or null.
		/// </summary>
		public KeyActionMappingBase GetMatchingMapping(Keys keyCode, long currentState, SpecialKeys specialKeys)
		{
			foreach (KeyActionMappingBase mapping in this.mappings)
			{
				if (mapping.IsMatch(keyCode, currentState, specialKeys))
					return mapping;
			}
			return null;
		}

		/// <summary>Enumerates the mappings.</summary>
		public IEnumerator GetEnumerator()
		{
			return this.mappings.GetEnumerator();
		}
	}
}
