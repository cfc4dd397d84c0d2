using System;

namespace Aspose.Obfuscator {
	/// <summary>
	/// Attribute carrying a watermark text.
	/// </summary>
	public class Watermark : Attribute {
		private string text;

		/// <summary>
		/// Initializes a new instance of the <see cref="Watermark" /> class.
		/// </summary>
		/// <param name="text">The watermark text.</param>
		public Watermark(string text) {
			// The text is stored as given, including null, and can be replaced through Text.
			this.text = text;
		}

		/// <summary>
		/// Gets or sets the watermark text.
		/// </summary>
		public virtual string Text {
			get {
				return text;
			}
			set {
				text = value;
			}
		}
	}
}
