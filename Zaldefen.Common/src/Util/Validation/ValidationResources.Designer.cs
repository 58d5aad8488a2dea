namespace Zaldefen.Common.Util.Validation {
    using System.Diagnostics;
    
    [System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCode]
    internal class ValidationResources {
        private static System.Resources.ResourceManager resourceMan;

        private static System.Globalization.CultureInfo resourceCulture;

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ValidationResources() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    System.Resources.ResourceManager temp = new System.Resources.ResourceManager("Zaldefen.Common.Util.Validation.ValidationResources", typeof(ValidationResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        /// <summary>
        /// Looks up a localized string similar to The field {0} must be greater than {1}..
        /// </summary>
        internal static string GreaterThanAttribute_ValidationError {
            get {
                return ResourceManager.GetString("GreaterThanAttribute_ValidationError", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to The field {0} must be less than {1}..
        /// </summary>
        internal static string LessThanAttribute_ValidationError {
            get {
                return ResourceManager.GetString("LessThanAttribute_ValidationError", resourceCulture);
            }
        }
    }
}
