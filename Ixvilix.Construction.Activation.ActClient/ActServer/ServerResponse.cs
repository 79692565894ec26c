namespace Ixvilix.Construction.Activation.ActClient.ActServer {
    using System;
    using System.Runtime.Serialization;


    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ServerResponse", Namespace="http://activation.example/")]
    public class ServerResponse : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {

        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string LicenseFileField;

        private ErrorCode ErrorCodeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ErrorDescriptionMessageField;

        [System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue = false)]
        public string LicenseFile {
            get {
                return this.LicenseFileField;
            }
            set {
                if ((object.ReferenceEquals(this.LicenseFileField, value) != true)) {
                    this.LicenseFileField = value;
                    this.RaisePropertyChanged("LicenseFile");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 1)]
        public ErrorCode ErrorCode {
            get {
                return this.ErrorCodeField;
            }
            set {
                if ((this.ErrorCodeField.Equals(value) != true)) {
                    this.ErrorCodeField = value;
                    this.RaisePropertyChanged("ErrorCode");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue = false, Order = 2)]
        public string ErrorDescriptionMessage {
            get {
                return this.ErrorDescriptionMessageField;
            }
            set {
                if ((object.ReferenceEquals(this.ErrorDescriptionMessageField, value) != true)) {
                    this.ErrorDescriptionMessageField = value;
                    this.RaisePropertyChanged("ErrorDescriptionMessage");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ErrorCode", Namespace="http://activation.example/")]
    public enum ErrorCode {
         [System.Runtime.Serialization.EnumMemberAttribute()]
        CHECK_OK,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        CHECK_INIT,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        CHECK_MAINTENANCE,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Error_0010,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Error_0020,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Error_0030,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Error_0040,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Error_0050,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Error_0060,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Error_0070,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Error_0080,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Error_0090,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Error_0100,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Error_1010,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Error_1020,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Error_1030,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Error_1040,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Error_1050,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Error_1060,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Error_1070,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Error_1080,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Error_1090,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Error_1100,
    }
}
