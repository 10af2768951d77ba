/*
 * An obsolete abstract alias of GifDecoder that is bound to the same Java class and adds nothing
 * to the members it inherits.
 */
namespace IO.Intercom.Com.Bumptech.Glide.Gifdecoder {

	// Metadata.xml XPath class reference: path="/api/package[@name='io.intercom.com.bumptech.glide.gifdecoder']/class[@name='GifDecoder']"
	[global::Android.Runtime.Register ("io/intercom/com/bumptech/glide/gifdecoder/GifDecoder", DoNotGenerateAcw=true)]
	[global::System.Obsolete ("Use the 'GifDecoder' type. This type will be removed in a future release.")]
	public abstract class GifDecoderConsts : global::IO.Intercom.Com.Bumptech.Glide.Gifdecoder.GifDecoder {

		/// <summary>
		/// Being private, this constructor stops outside code from constructing or deriving from
		/// the alias.
		/// </summary>
		private GifDecoderConsts ()
		{
		}
	}
}
