namespace DataLink.UI.Translations {
    using System;

    /// <summary>
    /// Strongly typed access to ExternalExport.resx (generated in the form ResGen writes).
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class ExternalExport {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal ExternalExport() {
        }

        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("DataLink.UI.Translations.ExternalExport", typeof(ExternalExport).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        public static string AndroidNotificationsChannelDescription {
            get {
                return ResourceManager.GetString("AndroidNotificationsChannelDescription", resourceCulture);
            }
        }

        public static string AndroidNotificationsChannelName {
            get {
                return ResourceManager.GetString("AndroidNotificationsChannelName", resourceCulture);
            }
        }

        public static string NotificationsSessionsDescriptionPlural {
            get {
                return ResourceManager.GetString("NotificationsSessionsDescriptionPlural", resourceCulture);
            }
        }

        public static string NotificationsSessionsDescriptionSingular {
            get {
                return ResourceManager.GetString("NotificationsSessionsDescriptionSingular", resourceCulture);
            }
        }

        public static string NotificationsSessionsTitle {
            get {
                return ResourceManager.GetString("NotificationsSessionsTitle", resourceCulture);
            }
        }

        public static string NotificationsTransactionsDescriptionPlural {
            get {
                return ResourceManager.GetString("NotificationsTransactionsDescriptionPlural", resourceCulture);
            }
        }

        public static string NotificationsTransactionsDescriptionSingular {
            get {
                return ResourceManager.GetString("NotificationsTransactionsDescriptionSingular", resourceCulture);
            }
        }

        public static string NotificationsTransactionsTitle {
            get {
                return ResourceManager.GetString("NotificationsTransactionsTitle", resourceCulture);
            }
        }
    }
}
