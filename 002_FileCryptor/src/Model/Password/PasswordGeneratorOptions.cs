/*
 * Holds the settings for password generation and raises PropertyChanged when one changes. The
 * allowed characters are one flags value, ValidCharacters: each Allow property reads or sets bits
 * of it, while the Require flags are plain booleans. The two sides are kept consistent both ways,
 * since requiring a class also allows it and disallowing a class drops its requirement. After a
 * Require change, or a change to an Allow flag that touches the special group,
 * RequiredCharacterClasses is rebuilt from the Require flags and from which of minus, underscore
 * and brackets are allowed.
 */
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.Collections.Generic;

namespace FileCryptor.Model.Password {
	public class PasswordGeneratorOptions : INotifyPropertyChanged {
		private int _length = 12;
		private CharacterClass _validCharacters = CharacterClasses.Printable7BitAscii;
		/// <summary>
		/// The initial list equals what UpdateRequiredCharacterClassOption would build with all
		/// Require flags true and minus, underscore and brackets allowed. It is only rebuilt once a
		/// Require property or a special-group Allow property is set.
		/// </summary>
		private ICollection<CharacterClass> _requiredCharacterClasses =
			new List<CharacterClass> {
				CharacterClass.LowerCase,
				CharacterClass.UpperCase,
				CharacterClass.Digits,
				(CharacterClasses.Special | CharacterClass.Brackets | CharacterClass.Minus | CharacterClass.Underscore),
			};

		private bool _allowRepetition = true;
		private bool _excludeLookalikes = false;
		private string _excludeChars = "";
		private bool _requireLowerCase = true;
		private bool _requireUpperCase = true;
		private bool _requireDigit = true;
		private bool _requireSpecial = true;

		public int Length {
			get {
				return _length;
			}
			set {
				SetProperty(ref _length, value);
			}
		}

		public CharacterClass ValidCharacters {
			get {
				return _validCharacters;
			}
			set {
				SetProperty(ref _validCharacters, value);
			}
		}

		/// <summary>
		/// Getter only: the same list instance is cleared and refilled on each rebuild, so anyone
		/// holding it sees the new contents. No PropertyChanged is raised for it.
		/// </summary>
		public ICollection<CharacterClass> RequiredCharacterClasses {
			get {
				return _requiredCharacterClasses;
			}
		}

		public bool AllowCharacterRepetition {
			get {
				return _allowRepetition;
			}
			set {
				SetProperty(ref _allowRepetition, value);
			}
		}

		public bool ExcludeLookAlikes {
			get {
				return _excludeLookalikes;
			}
			set {
				SetProperty(ref _excludeLookalikes, value);
			}
		}

		public string ExcludeChars {
			get {
				return _excludeChars;
			}
			set {
				SetProperty(ref _excludeChars, value);
			}
		}

		/// <summary>
		/// Each Require setter that receives true also sets the matching Allow property to true;
		/// false leaves the Allow side as it is.
		/// </summary>
		public bool RequireLowerCase {
			get {
				return _requireLowerCase;
			}
			set {
				SetRequireClassProperty(ref _requireLowerCase, value, v => AllowLowerCase = v);
			}
		}
		public bool RequireUpperCase {
			get {
				return _requireUpperCase;
			}
			set {
				SetRequireClassProperty(ref _requireUpperCase, value, v => AllowUpperCase = v);
			}
		}

		public bool RequireDigit {
			get {
				return _requireDigit;
			}
			set {
				SetRequireClassProperty(ref _requireDigit, value, v => AllowDigit = v);
			}
		}

		public bool RequireSpecial {
			get {
				return _requireSpecial;
			}
			set {
				SetRequireClassProperty(ref _requireSpecial, value, v => AllowSpecial = v);
			}
		}

		/// <summary>
		/// Setting an Allow property with a linked Require flag to false also clears that Require
		/// flag.
		/// </summary>
		public bool AllowLowerCase {
			get {
				return ValidCharacters.HasFlag(CharacterClass.LowerCase);
			}
			set {
				SetAllowClassProperty(CharacterClass.LowerCase, value, v => RequireLowerCase = v);
			}
		}

		public bool AllowUpperCase {
			get {
				return ValidCharacters.HasFlag(CharacterClass.UpperCase);
			}
			set {
				SetAllowClassProperty(CharacterClass.UpperCase, value, v => RequireUpperCase = v);
			}
		}

		public bool AllowDigit {
			get {
				return ValidCharacters.HasFlag(CharacterClass.Digits);
			}
			set {
				SetAllowClassProperty(CharacterClass.Digits, value, v => RequireDigit = v);
			}
		}

		/// <summary>
		/// HasFlag needs every bit of CharacterClasses.Special set, so this reads false if only
		/// some are.
		/// </summary>
		public bool AllowSpecial {
			get {
				return ValidCharacters.HasFlag(CharacterClasses.Special);
			}
			set {
				SetAllowClassProperty(CharacterClasses.Special, value, v => RequireSpecial = v);
			}
		}

		/// <summary>
		/// Minus, underscore and brackets have no Require flag; toggling them only changes
		/// ValidCharacters and the special entry of the required list.
		/// </summary>
		public bool AllowMinus {
			get {
				return ValidCharacters.HasFlag(CharacterClass.Minus);
			}
			set {
				SetAllowClassProperty(CharacterClass.Minus, value);
			}
		}

		public bool AllowUnderscore {
			get {
				return ValidCharacters.HasFlag(CharacterClass.Underscore);
			}
			set {
				SetAllowClassProperty(CharacterClass.Underscore, value);
			}
		}

		public bool AllowBrackets {
			get {
				return ValidCharacters.HasFlag(CharacterClass.Brackets);
			}
			set {
				SetAllowClassProperty(CharacterClass.Brackets, value);
			}
		}

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Rebuilds in a fixed order: lower, upper, digits, special. E.g. with RequireSpecial true
		/// and only AllowMinus among the three extras, the last entry is Special | Minus.
		/// </summary>
		private void UpdateRequiredCharacterClassOption() {
			RequiredCharacterClasses.Clear();
			if(_requireLowerCase) {
				RequiredCharacterClasses.Add(CharacterClass.LowerCase);
			}
			if(_requireUpperCase) {
				RequiredCharacterClasses.Add(CharacterClass.UpperCase);
			}
			if(_requireDigit) {
				RequiredCharacterClasses.Add(CharacterClass.Digits);
			}
			if(_requireSpecial) {
				CharacterClass specialChars = CharacterClasses.Special;
				if(AllowMinus) {
					specialChars |= CharacterClass.Minus;
				}
				if(AllowUnderscore) {
					specialChars |= CharacterClass.Underscore;
				}
				if(AllowBrackets) {
					specialChars |= CharacterClass.Brackets;
				}

				RequiredCharacterClasses.Add(specialChars);
			}
		}

		/// <summary>
		/// CallerMemberName makes propName the calling property's name, which is forwarded so the
		/// event names the Require property. The mutual calls end quickly, because the Allow setter
		/// calls back only for false. The list is rebuilt even when the value did not change.
		/// </summary>
		private void SetRequireClassProperty(ref bool storage, bool value, System.Action<bool> setAllowProp, [CallerMemberName] string propName = null) {
			SetProperty(ref storage, value, propName);
			if(value) {
				setAllowProp(value);
			}
			UpdateRequiredCharacterClassOption();
		}

		/// <summary>
		/// Turning a class off removes its bits from ValidCharacters, which raises PropertyChanged
		/// for ValidCharacters, and then clears the linked Require flag. PropertyChanged for the
		/// Allow property itself is raised on every call, even when nothing changed.
		/// </summary>
		private void SetAllowClassProperty(CharacterClass characterClass, bool value, System.Action<bool> setRequireProp = null, [CallerMemberName] string propName = null) {
			if(value) {
				ValidCharacters |= characterClass;
			} else {
				ValidCharacters &= ~characterClass;
				if(setRequireProp != null) {
					setRequireProp(value);
				}
			}

			// HasFlag is true only when every bit of characterClass lies inside Special, Minus,
			// Underscore or Brackets; only the special entry of the required list depends on Allow flags.
			if((CharacterClasses.Special | CharacterClass.Minus | CharacterClass.Underscore | CharacterClass.Brackets).HasFlag(characterClass)) {
				UpdateRequiredCharacterClassOption();
			}

			InvokePropertyChanged(propName);
		}

		/// <summary>
		/// Compares with EqualityComparer&lt;T&gt;.Default, so strings compare by ordinal value. It
		/// stores and notifies only on a real change, and returns whether one happened.
		/// </summary>
		private bool SetProperty<T>(ref T storage, T value, [CallerMemberName] string propName = null) {
			bool hasChanged = !EqualityComparer<T>.Default.Equals(storage, value);
			if(hasChanged) {
				storage = value;
				InvokePropertyChanged(propName);
			}

			return hasChanged;
		}

		private void InvokePropertyChanged([CallerMemberName] string propName = null) {
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propName));
		}
	}
}
