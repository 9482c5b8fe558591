//------------------------------------------------------------------------------
// Strongly typed access to the strings of Resources.resx.
//------------------------------------------------------------------------------

namespace CatCommon.Properties {
    using System;
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("CatCommon.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string AllRightsReserved {
            get {
                return ResourceManager.GetString("AllRightsReserved", resourceCulture);
            }
        }
        
        public static string XIsASubsidiaryOfYFormatString {
            get {
                return ResourceManager.GetString("XIsASubsidiaryOfYFormatString", resourceCulture);
            }
        }
        
        public static string RentadexFullName {
            get {
                return ResourceManager.GetString("RentadexFullName", resourceCulture);
            }
        }
        
        public static string UnableToCommunicateWithWebServiceErrorMessageFormatString {
            get {
                return ResourceManager.GetString("UnableToCommunicateWithWebServiceErrorMessageFormatString", resourceCulture);
            }
        }
        
        public static string ASecurtiyIssuePreventedTheDeletionOfTheFileFormatStringMessage {
            get {
                return ResourceManager.GetString("ASecurtiyIssuePreventedTheDeletionOfTheFileFormatStringMessage", resourceCulture);
            }
        }
        
        public static string ASecurtiyIssuePreventedTheOverwritingOfTheFileFormatStringMessage {
            get {
                return ResourceManager.GetString("ASecurtiyIssuePreventedTheOverwritingOfTheFileFormatStringMessage", resourceCulture);
            }
        }
        
        public static string FileSynchronizationProcessCreationSummaryExceptionFormatStringMessage {
            get {
                return ResourceManager.GetString("FileSynchronizationProcessCreationSummaryExceptionFormatStringMessage", resourceCulture);
            }
        }
        
        public static string NoFilesCreatedOrOverwrittenPlaceholder {
            get {
                return ResourceManager.GetString("NoFilesCreatedOrOverwrittenPlaceholder", resourceCulture);
            }
        }
        
        public static string FirmwareFileDeletionRequirementExplanationMessage {
            get {
                return ResourceManager.GetString("FirmwareFileDeletionRequirementExplanationMessage", resourceCulture);
            }
        }
    }
}
