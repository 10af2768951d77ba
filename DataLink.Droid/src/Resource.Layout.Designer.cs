#pragma warning disable 1591

namespace DataLink.Droid {
    
    
    /// <summary>
    ///  Resource ids of the layouts and drawables under Resources/ (aapt numbering).
    /// </summary>
    public partial class Resource {
        
        public partial class Drawable {
            
            // aapt resource value: 0x7f080000
            public const int DataLinkNotification = 2131230720;
            
            static Drawable() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Drawable() {
            }
        }
        
        public partial class Layout {
            
            // aapt resource value: 0x7f0b0000
            public const int Tabbar = 2131427328;
            
            // aapt resource value: 0x7f0b0001
            public const int Toolbar = 2131427329;
            
            static Layout() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Layout() {
            }
        }
    }
}
#pragma warning restore 1591
