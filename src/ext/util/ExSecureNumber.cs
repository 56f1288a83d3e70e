/*
 * Holds a long inside a SecureLong, replacing the wrapper on each set and reading it back through
 * Get.
 */
using bririlin.unity.util;

namespace ext.util {
	public abstract class ExSecureNumber {
		private SecureLong value_;

		public ExSecureNumber (long value) {
			SetLong(value);
		}
		public override string ToString ()
		{
			return string.Empty + GetLong ();
		}
		public void SetLong(long value) {
			value_ = new SecureLong (value);
		}
		public long GetLong () {
			return value_.Get ();
		}
		public override int GetHashCode () {
			// The hash follows object identity, not the stored number.
			return base.GetHashCode ();
		}
	}
}
