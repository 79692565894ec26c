namespace Ixvilix.Construction.Activation.ActClient.ActServer {
    using System.Diagnostics;
    using System;
    
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetServerTime", WrapperNamespace="http://activation.example/", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class GetServerTimeRequest {
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetServerTimeResponse", WrapperNamespace="http://activation.example/", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class GetServerTimeResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://activation.example/", Order=0)]
        public System.Nullable<System.DateTime> GetServerTimeResult;
        
        public GetServerTimeResponse() {
        }
        
        public GetServerTimeResponse(System.Nullable<System.DateTime> GetServerTimeResult) {
            this.GetServerTimeResult = GetServerTimeResult;
        }
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class DoActivationRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="DoActivation", Namespace="http://activation.example/", Order=0)]
        public Ixvilix.Construction.Activation.ActClient.ActServer.DoActivationRequestBody Body;
        
        public DoActivationRequest() {
        }
        
        public DoActivationRequest(Ixvilix.Construction.Activation.ActClient.ActServer.DoActivationRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://activation.example/")]
    public class DoActivationRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public ServerRequest request;
        
        public DoActivationRequestBody() {
        }
        
        public DoActivationRequestBody(ServerRequest request) {
            this.request = request;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class DoActivationResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="DoActivationResponse", Namespace="http://activation.example/", Order=0)]
        public Ixvilix.Construction.Activation.ActClient.ActServer.DoActivationResponseBody Body;
        
        public DoActivationResponse() {
        }
        
        public DoActivationResponse(Ixvilix.Construction.Activation.ActClient.ActServer.DoActivationResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://activation.example/")]
    public class DoActivationResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public ServerResponse DoActivationResult;
        
        public DoActivationResponseBody() {
        }
        
        public DoActivationResponseBody(ServerResponse DoActivationResult) {
            this.DoActivationResult = DoActivationResult;
        }
    }
    
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://activation.example/", ConfigurationName="ActServer.ActivationService1Soap")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public interface ActivationService1Soap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://activation.example/GetServerTime", ReplyAction="*")]
        Ixvilix.Construction.Activation.ActClient.ActServer.GetServerTimeResponse GetServerTime(Ixvilix.Construction.Activation.ActClient.ActServer.GetServerTimeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://activation.example/DoActivation", ReplyAction="*")]
        Ixvilix.Construction.Activation.ActClient.ActServer.DoActivationResponse DoActivation(Ixvilix.Construction.Activation.ActClient.ActServer.DoActivationRequest request);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class ActivationService1SoapClient : System.ServiceModel.ClientBase<ActivationService1Soap>, ActivationService1Soap {
        
        public ActivationService1SoapClient() {
        }
        
        public ActivationService1SoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public ActivationService1SoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ActivationService1SoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ActivationService1SoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public Ixvilix.Construction.Activation.ActClient.ActServer.GetServerTimeResponse GetServerTime(Ixvilix.Construction.Activation.ActClient.ActServer.GetServerTimeRequest request) {
            return base.Channel.GetServerTime(request);
        }
        
        public Ixvilix.Construction.Activation.ActClient.ActServer.DoActivationResponse DoActivation(Ixvilix.Construction.Activation.ActClient.ActServer.DoActivationRequest request) {
            return base.Channel.DoActivation(request);
        }
    }
}
