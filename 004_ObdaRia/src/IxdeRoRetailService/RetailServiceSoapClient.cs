namespace ObdaRia.IxdeRoRetailService {
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CarileriGetirRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="CarileriGetir", Namespace="http://tempuri.org/", Order=0)]
        public ObdaRia.IxdeRoRetailService.CarileriGetirRequestBody Body;
        
        public CarileriGetirRequest() {
        }
        
        public CarileriGetirRequest(ObdaRia.IxdeRoRetailService.CarileriGetirRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class CarileriGetirRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string UserName;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string Parola;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string PlasiyerKodu;
        
        public CarileriGetirRequestBody() {
        }
        
        public CarileriGetirRequestBody(string UserName, string Parola, string PlasiyerKodu) {
            this.UserName = UserName;
            this.Parola = Parola;
            this.PlasiyerKodu = PlasiyerKodu;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CarileriGetirResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="CarileriGetirResponse", Namespace="http://tempuri.org/", Order=0)]
        public ObdaRia.IxdeRoRetailService.CarileriGetirResponseBody Body;
        
        public CarileriGetirResponse() {
        }
        
        public CarileriGetirResponse(ObdaRia.IxdeRoRetailService.CarileriGetirResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class CarileriGetirResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public ObdaRia.IxdeRoRetailService.Cari[] CarileriGetirResult;
        
        public CarileriGetirResponseBody() {
        }
        
        public CarileriGetirResponseBody(ObdaRia.IxdeRoRetailService.Cari[] CarileriGetirResult) {
            this.CarileriGetirResult = CarileriGetirResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class MalzemeleriGetirRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="MalzemeleriGetir", Namespace="http://tempuri.org/", Order=0)]
        public ObdaRia.IxdeRoRetailService.MalzemeleriGetirRequestBody Body;
        
        public MalzemeleriGetirRequest() {
        }
        
        public MalzemeleriGetirRequest(ObdaRia.IxdeRoRetailService.MalzemeleriGetirRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class MalzemeleriGetirRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string UserName;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string Parola;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string PlasiyerKodu;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public bool SadeceDegisenler;
        
        public MalzemeleriGetirRequestBody() {
        }
        
        public MalzemeleriGetirRequestBody(string UserName, string Parola, string PlasiyerKodu, bool SadeceDegisenler) {
            this.UserName = UserName;
            this.Parola = Parola;
            this.PlasiyerKodu = PlasiyerKodu;
            this.SadeceDegisenler = SadeceDegisenler;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class MalzemeleriGetirResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="MalzemeleriGetirResponse", Namespace="http://tempuri.org/", Order=0)]
        public ObdaRia.IxdeRoRetailService.MalzemeleriGetirResponseBody Body;
        
        public MalzemeleriGetirResponse() {
        }
        
        public MalzemeleriGetirResponse(ObdaRia.IxdeRoRetailService.MalzemeleriGetirResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class MalzemeleriGetirResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public ObdaRia.IxdeRoRetailService.Urun[] MalzemeleriGetirResult;
        
        public MalzemeleriGetirResponseBody() {
        }
        
        public MalzemeleriGetirResponseBody(ObdaRia.IxdeRoRetailService.Urun[] MalzemeleriGetirResult) {
            this.MalzemeleriGetirResult = MalzemeleriGetirResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class MalzemeleriGetirRestaurantRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="MalzemeleriGetirRestaurant", Namespace="http://tempuri.org/", Order=0)]
        public ObdaRia.IxdeRoRetailService.MalzemeleriGetirRestaurantRequestBody Body;
        
        public MalzemeleriGetirRestaurantRequest() {
        }
        
        public MalzemeleriGetirRestaurantRequest(ObdaRia.IxdeRoRetailService.MalzemeleriGetirRestaurantRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class MalzemeleriGetirRestaurantRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string UserName;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string Parola;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string PlasiyerKodu;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public bool SadeceDegisenler;
        
        public MalzemeleriGetirRestaurantRequestBody() {
        }
        
        public MalzemeleriGetirRestaurantRequestBody(string UserName, string Parola, string PlasiyerKodu, bool SadeceDegisenler) {
            this.UserName = UserName;
            this.Parola = Parola;
            this.PlasiyerKodu = PlasiyerKodu;
            this.SadeceDegisenler = SadeceDegisenler;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class MalzemeleriGetirRestaurantResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="MalzemeleriGetirRestaurantResponse", Namespace="http://tempuri.org/", Order=0)]
        public ObdaRia.IxdeRoRetailService.MalzemeleriGetirRestaurantResponseBody Body;
        
        public MalzemeleriGetirRestaurantResponse() {
        }
        
        public MalzemeleriGetirRestaurantResponse(ObdaRia.IxdeRoRetailService.MalzemeleriGetirRestaurantResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class MalzemeleriGetirRestaurantResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public ObdaRia.IxdeRoRetailService.Urun[] MalzemeleriGetirRestaurantResult;
        
        public MalzemeleriGetirRestaurantResponseBody() {
        }
        
        public MalzemeleriGetirRestaurantResponseBody(ObdaRia.IxdeRoRetailService.Urun[] MalzemeleriGetirRestaurantResult) {
            this.MalzemeleriGetirRestaurantResult = MalzemeleriGetirRestaurantResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class FiyatBilgiGetirRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="FiyatBilgiGetir", Namespace="http://tempuri.org/", Order=0)]
        public ObdaRia.IxdeRoRetailService.FiyatBilgiGetirRequestBody Body;
        
        public FiyatBilgiGetirRequest() {
        }
        
        public FiyatBilgiGetirRequest(ObdaRia.IxdeRoRetailService.FiyatBilgiGetirRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class FiyatBilgiGetirRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string UserName;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string Parola;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string PlasiyerKodu;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string AmbarKodu;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public bool SadeceDegisenler;
        
        public FiyatBilgiGetirRequestBody() {
        }
        
        public FiyatBilgiGetirRequestBody(string UserName, string Parola, string PlasiyerKodu, string AmbarKodu, bool SadeceDegisenler) {
            this.UserName = UserName;
            this.Parola = Parola;
            this.PlasiyerKodu = PlasiyerKodu;
            this.AmbarKodu = AmbarKodu;
            this.SadeceDegisenler = SadeceDegisenler;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class FiyatBilgiGetirResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="FiyatBilgiGetirResponse", Namespace="http://tempuri.org/", Order=0)]
        public ObdaRia.IxdeRoRetailService.FiyatBilgiGetirResponseBody Body;
        
        public FiyatBilgiGetirResponse() {
        }
        
        public FiyatBilgiGetirResponse(ObdaRia.IxdeRoRetailService.FiyatBilgiGetirResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class FiyatBilgiGetirResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public ObdaRia.IxdeRoRetailService.FiyatBilgi[] FiyatBilgiGetirResult;
        
        public FiyatBilgiGetirResponseBody() {
        }
        
        public FiyatBilgiGetirResponseBody(ObdaRia.IxdeRoRetailService.FiyatBilgi[] FiyatBilgiGetirResult) {
            this.FiyatBilgiGetirResult = FiyatBilgiGetirResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class DovizKurBilgisiGetirRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="DovizKurBilgisiGetir", Namespace="http://tempuri.org/", Order=0)]
        public ObdaRia.IxdeRoRetailService.DovizKurBilgisiGetirRequestBody Body;
        
        public DovizKurBilgisiGetirRequest() {
        }
        
        public DovizKurBilgisiGetirRequest(ObdaRia.IxdeRoRetailService.DovizKurBilgisiGetirRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class DovizKurBilgisiGetirRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string UserName;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string Parola;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string PlasiyerKodu;
        
        public DovizKurBilgisiGetirRequestBody() {
        }
        
        public DovizKurBilgisiGetirRequestBody(string UserName, string Parola, string PlasiyerKodu) {
            this.UserName = UserName;
            this.Parola = Parola;
            this.PlasiyerKodu = PlasiyerKodu;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class DovizKurBilgisiGetirResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="DovizKurBilgisiGetirResponse", Namespace="http://tempuri.org/", Order=0)]
        public ObdaRia.IxdeRoRetailService.DovizKurBilgisiGetirResponseBody Body;
        
        public DovizKurBilgisiGetirResponse() {
        }
        
        public DovizKurBilgisiGetirResponse(ObdaRia.IxdeRoRetailService.DovizKurBilgisiGetirResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class DovizKurBilgisiGetirResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public ObdaRia.IxdeRoRetailService.DovizKurBilgisi[] DovizKurBilgisiGetirResult;
        
        public DovizKurBilgisiGetirResponseBody() {
        }
        
        public DovizKurBilgisiGetirResponseBody(ObdaRia.IxdeRoRetailService.DovizKurBilgisi[] DovizKurBilgisiGetirResult) {
            this.DovizKurBilgisiGetirResult = DovizKurBilgisiGetirResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class TemsilcileriGetirRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="TemsilcileriGetir", Namespace="http://tempuri.org/", Order=0)]
        public ObdaRia.IxdeRoRetailService.TemsilcileriGetirRequestBody Body;
        
        public TemsilcileriGetirRequest() {
        }
        
        public TemsilcileriGetirRequest(ObdaRia.IxdeRoRetailService.TemsilcileriGetirRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class TemsilcileriGetirRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string UserName;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string Parola;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string PlasiyerKodu;
        
        public TemsilcileriGetirRequestBody() {
        }
        
        public TemsilcileriGetirRequestBody(string UserName, string Parola, string PlasiyerKodu) {
            this.UserName = UserName;
            this.Parola = Parola;
            this.PlasiyerKodu = PlasiyerKodu;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class TemsilcileriGetirResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="TemsilcileriGetirResponse", Namespace="http://tempuri.org/", Order=0)]
        public ObdaRia.IxdeRoRetailService.TemsilcileriGetirResponseBody Body;
        
        public TemsilcileriGetirResponse() {
        }
        
        public TemsilcileriGetirResponse(ObdaRia.IxdeRoRetailService.TemsilcileriGetirResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class TemsilcileriGetirResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public ObdaRia.IxdeRoRetailService.Temsilciler[] TemsilcileriGetirResult;
        
        public TemsilcileriGetirResponseBody() {
        }
        
        public TemsilcileriGetirResponseBody(ObdaRia.IxdeRoRetailService.Temsilciler[] TemsilcileriGetirResult) {
            this.TemsilcileriGetirResult = TemsilcileriGetirResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class OdemeTipiGetirRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="OdemeTipiGetir", Namespace="http://tempuri.org/", Order=0)]
        public ObdaRia.IxdeRoRetailService.OdemeTipiGetirRequestBody Body;
        
        public OdemeTipiGetirRequest() {
        }
        
        public OdemeTipiGetirRequest(ObdaRia.IxdeRoRetailService.OdemeTipiGetirRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class OdemeTipiGetirRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string UserName;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string Parola;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string PlasiyerKodu;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string AmbarKodu;
        
        public OdemeTipiGetirRequestBody() {
        }
        
        public OdemeTipiGetirRequestBody(string UserName, string Parola, string PlasiyerKodu, string AmbarKodu) {
            this.UserName = UserName;
            this.Parola = Parola;
            this.PlasiyerKodu = PlasiyerKodu;
            this.AmbarKodu = AmbarKodu;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class OdemeTipiGetirResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="OdemeTipiGetirResponse", Namespace="http://tempuri.org/", Order=0)]
        public ObdaRia.IxdeRoRetailService.OdemeTipiGetirResponseBody Body;
        
        public OdemeTipiGetirResponse() {
        }
        
        public OdemeTipiGetirResponse(ObdaRia.IxdeRoRetailService.OdemeTipiGetirResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class OdemeTipiGetirResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public ObdaRia.IxdeRoRetailService.PerakendeOdemeTipleriDto[] OdemeTipiGetirResult;
        
        public OdemeTipiGetirResponseBody() {
        }
        
        public OdemeTipiGetirResponseBody(ObdaRia.IxdeRoRetailService.PerakendeOdemeTipleriDto[] OdemeTipiGetirResult) {
            this.OdemeTipiGetirResult = OdemeTipiGetirResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class BarkodBilgiGetirRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="BarkodBilgiGetir", Namespace="http://tempuri.org/", Order=0)]
        public ObdaRia.IxdeRoRetailService.BarkodBilgiGetirRequestBody Body;
        
        public BarkodBilgiGetirRequest() {
        }
        
        public BarkodBilgiGetirRequest(ObdaRia.IxdeRoRetailService.BarkodBilgiGetirRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class BarkodBilgiGetirRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string UserName;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string Parola;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string PlasiyerKodu;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public bool SadeceDegisenler;
        
        public BarkodBilgiGetirRequestBody() {
        }
        
        public BarkodBilgiGetirRequestBody(string UserName, string Parola, string PlasiyerKodu, bool SadeceDegisenler) {
            this.UserName = UserName;
            this.Parola = Parola;
            this.PlasiyerKodu = PlasiyerKodu;
            this.SadeceDegisenler = SadeceDegisenler;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class BarkodBilgiGetirResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="BarkodBilgiGetirResponse", Namespace="http://tempuri.org/", Order=0)]
        public ObdaRia.IxdeRoRetailService.BarkodBilgiGetirResponseBody Body;
        
        public BarkodBilgiGetirResponse() {
        }
        
        public BarkodBilgiGetirResponse(ObdaRia.IxdeRoRetailService.BarkodBilgiGetirResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class BarkodBilgiGetirResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public ObdaRia.IxdeRoRetailService.Barkodlar[] BarkodBilgiGetirResult;
        
        public BarkodBilgiGetirResponseBody() {
        }
        
        public BarkodBilgiGetirResponseBody(ObdaRia.IxdeRoRetailService.Barkodlar[] BarkodBilgiGetirResult) {
            this.BarkodBilgiGetirResult = BarkodBilgiGetirResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SatisKaydetRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SatisKaydet", Namespace="http://tempuri.org/", Order=0)]
        public ObdaRia.IxdeRoRetailService.SatisKaydetRequestBody Body;
        
        public SatisKaydetRequest() {
        }
        
        public SatisKaydetRequest(ObdaRia.IxdeRoRetailService.SatisKaydetRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SatisKaydetResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SatisKaydetResponse", Namespace="http://tempuri.org/", Order=0)]
        public ObdaRia.IxdeRoRetailService.SatisKaydetResponseBody Body;
        
        public SatisKaydetResponse() {
        }
        
        public SatisKaydetResponse(ObdaRia.IxdeRoRetailService.SatisKaydetResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class SatisKaydetResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string SatisKaydetResult;
        
        public SatisKaydetResponseBody() {
        }
        
        public SatisKaydetResponseBody(string SatisKaydetResult) {
            this.SatisKaydetResult = SatisKaydetResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SatisKaydetV2Request {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SatisKaydetV2", Namespace="http://tempuri.org/", Order=0)]
        public ObdaRia.IxdeRoRetailService.SatisKaydetV2RequestBody Body;
        
        public SatisKaydetV2Request() {
        }
        
        public SatisKaydetV2Request(ObdaRia.IxdeRoRetailService.SatisKaydetV2RequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SatisKaydetV2Response {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SatisKaydetV2Response", Namespace="http://tempuri.org/", Order=0)]
        public ObdaRia.IxdeRoRetailService.SatisKaydetV2ResponseBody Body;
        
        public SatisKaydetV2Response() {
        }
        
        public SatisKaydetV2Response(ObdaRia.IxdeRoRetailService.SatisKaydetV2ResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class SatisKaydetV2ResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string SatisKaydetV2Result;
        
        public SatisKaydetV2ResponseBody() {
        }
        
        public SatisKaydetV2ResponseBody(string SatisKaydetV2Result) {
            this.SatisKaydetV2Result = SatisKaydetV2Result;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SatisKaydetV3Request {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SatisKaydetV3", Namespace="http://tempuri.org/", Order=0)]
        public ObdaRia.IxdeRoRetailService.SatisKaydetV3RequestBody Body;
        
        public SatisKaydetV3Request() {
        }
        
        public SatisKaydetV3Request(ObdaRia.IxdeRoRetailService.SatisKaydetV3RequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SatisKaydetV3Response {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SatisKaydetV3Response", Namespace="http://tempuri.org/", Order=0)]
        public ObdaRia.IxdeRoRetailService.SatisKaydetV3ResponseBody Body;
        
        public SatisKaydetV3Response() {
        }
        
        public SatisKaydetV3Response(ObdaRia.IxdeRoRetailService.SatisKaydetV3ResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class SatisKaydetV3ResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string SatisKaydetV3Result;
        
        public SatisKaydetV3ResponseBody() {
        }
        
        public SatisKaydetV3ResponseBody(string SatisKaydetV3Result) {
            this.SatisKaydetV3Result = SatisKaydetV3Result;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GunSonuBildirimRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GunSonuBildirim", Namespace="http://tempuri.org/", Order=0)]
        public ObdaRia.IxdeRoRetailService.GunSonuBildirimRequestBody Body;
        
        public GunSonuBildirimRequest() {
        }
        
        public GunSonuBildirimRequest(ObdaRia.IxdeRoRetailService.GunSonuBildirimRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class GunSonuBildirimRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string UserName;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string Parola;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string PlasiyerKodu;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string AmbarKodu;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public System.DateTime tarih;
        
        public GunSonuBildirimRequestBody() {
        }
        
        public GunSonuBildirimRequestBody(string UserName, string Parola, string PlasiyerKodu, string AmbarKodu, System.DateTime tarih) {
            this.UserName = UserName;
            this.Parola = Parola;
            this.PlasiyerKodu = PlasiyerKodu;
            this.AmbarKodu = AmbarKodu;
            this.tarih = tarih;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GunSonuBildirimResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GunSonuBildirimResponse", Namespace="http://tempuri.org/", Order=0)]
        public ObdaRia.IxdeRoRetailService.GunSonuBildirimResponseBody Body;
        
        public GunSonuBildirimResponse() {
        }
        
        public GunSonuBildirimResponse(ObdaRia.IxdeRoRetailService.GunSonuBildirimResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class GunSonuBildirimResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string GunSonuBildirimResult;
        
        public GunSonuBildirimResponseBody() {
        }
        
        public GunSonuBildirimResponseBody(string GunSonuBildirimResult) {
            this.GunSonuBildirimResult = GunSonuBildirimResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class HelloWorldRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="HelloWorld", Namespace="http://tempuri.org/", Order=0)]
        public ObdaRia.IxdeRoRetailService.HelloWorldRequestBody Body;
        
        public HelloWorldRequest() {
        }
        
        public HelloWorldRequest(ObdaRia.IxdeRoRetailService.HelloWorldRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute()]
    public partial class HelloWorldRequestBody {
        
        public HelloWorldRequestBody() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class HelloWorldResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="HelloWorldResponse", Namespace="http://tempuri.org/", Order=0)]
        public ObdaRia.IxdeRoRetailService.HelloWorldResponseBody Body;
        
        public HelloWorldResponse() {
        }
        
        public HelloWorldResponse(ObdaRia.IxdeRoRetailService.HelloWorldResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class HelloWorldResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string HelloWorldResult;
        
        public HelloWorldResponseBody() {
        }
        
        public HelloWorldResponseBody(string HelloWorldResult) {
            this.HelloWorldResult = HelloWorldResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface RetailServiceSoapChannel : ObdaRia.IxdeRoRetailService.RetailServiceSoap, System.ServiceModel.IClientChannel {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class RetailServiceSoapClient : System.ServiceModel.ClientBase<ObdaRia.IxdeRoRetailService.RetailServiceSoap>, ObdaRia.IxdeRoRetailService.RetailServiceSoap {
        
        public RetailServiceSoapClient() {
        }
        
        public RetailServiceSoapClient(string endpointConfigurationName) : 
            base(endpointConfigurationName) {
        }
        
        public RetailServiceSoapClient(string endpointConfigurationName, string remoteAddress) : 
            base(endpointConfigurationName, remoteAddress) {
        }
        
        public RetailServiceSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
            base(endpointConfigurationName, remoteAddress) {
        }
        
        public RetailServiceSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
            base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ObdaRia.IxdeRoRetailService.CarileriGetirResponse ObdaRia.IxdeRoRetailService.RetailServiceSoap.CarileriGetir(ObdaRia.IxdeRoRetailService.CarileriGetirRequest request) {
            return base.Channel.CarileriGetir(request);
        }
        
        public ObdaRia.IxdeRoRetailService.Cari[] CarileriGetir(string UserName, string Parola, string PlasiyerKodu) {
            ObdaRia.IxdeRoRetailService.CarileriGetirRequest inValue = new ObdaRia.IxdeRoRetailService.CarileriGetirRequest();
            inValue.Body = new ObdaRia.IxdeRoRetailService.CarileriGetirRequestBody();
            inValue.Body.UserName = UserName;
            inValue.Body.Parola = Parola;
            inValue.Body.PlasiyerKodu = PlasiyerKodu;
            ObdaRia.IxdeRoRetailService.CarileriGetirResponse retVal = ((ObdaRia.IxdeRoRetailService.RetailServiceSoap)(this)).CarileriGetir(inValue);
            return retVal.Body.CarileriGetirResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ObdaRia.IxdeRoRetailService.CarileriGetirResponse> ObdaRia.IxdeRoRetailService.RetailServiceSoap.CarileriGetirAsync(ObdaRia.IxdeRoRetailService.CarileriGetirRequest request) {
            return base.Channel.CarileriGetirAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ObdaRia.IxdeRoRetailService.MalzemeleriGetirResponse ObdaRia.IxdeRoRetailService.RetailServiceSoap.MalzemeleriGetir(ObdaRia.IxdeRoRetailService.MalzemeleriGetirRequest request) {
            return base.Channel.MalzemeleriGetir(request);
        }
        
        public ObdaRia.IxdeRoRetailService.Urun[] MalzemeleriGetir(string UserName, string Parola, string PlasiyerKodu, bool SadeceDegisenler) {
            ObdaRia.IxdeRoRetailService.MalzemeleriGetirRequest inValue = new ObdaRia.IxdeRoRetailService.MalzemeleriGetirRequest();
            inValue.Body = new ObdaRia.IxdeRoRetailService.MalzemeleriGetirRequestBody();
            inValue.Body.UserName = UserName;
            inValue.Body.Parola = Parola;
            inValue.Body.PlasiyerKodu = PlasiyerKodu;
            inValue.Body.SadeceDegisenler = SadeceDegisenler;
            ObdaRia.IxdeRoRetailService.MalzemeleriGetirResponse retVal = ((ObdaRia.IxdeRoRetailService.RetailServiceSoap)(this)).MalzemeleriGetir(inValue);
            return retVal.Body.MalzemeleriGetirResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ObdaRia.IxdeRoRetailService.MalzemeleriGetirResponse> ObdaRia.IxdeRoRetailService.RetailServiceSoap.MalzemeleriGetirAsync(ObdaRia.IxdeRoRetailService.MalzemeleriGetirRequest request) {
            return base.Channel.MalzemeleriGetirAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ObdaRia.IxdeRoRetailService.MalzemeleriGetirRestaurantResponse ObdaRia.IxdeRoRetailService.RetailServiceSoap.MalzemeleriGetirRestaurant(ObdaRia.IxdeRoRetailService.MalzemeleriGetirRestaurantRequest request) {
            return base.Channel.MalzemeleriGetirRestaurant(request);
        }
        
        public ObdaRia.IxdeRoRetailService.Urun[] MalzemeleriGetirRestaurant(string UserName, string Parola, string PlasiyerKodu, bool SadeceDegisenler) {
            ObdaRia.IxdeRoRetailService.MalzemeleriGetirRestaurantRequest inValue = new ObdaRia.IxdeRoRetailService.MalzemeleriGetirRestaurantRequest();
            inValue.Body = new ObdaRia.IxdeRoRetailService.MalzemeleriGetirRestaurantRequestBody();
            inValue.Body.UserName = UserName;
            inValue.Body.Parola = Parola;
            inValue.Body.PlasiyerKodu = PlasiyerKodu;
            inValue.Body.SadeceDegisenler = SadeceDegisenler;
            ObdaRia.IxdeRoRetailService.MalzemeleriGetirRestaurantResponse retVal = ((ObdaRia.IxdeRoRetailService.RetailServiceSoap)(this)).MalzemeleriGetirRestaurant(inValue);
            return retVal.Body.MalzemeleriGetirRestaurantResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ObdaRia.IxdeRoRetailService.MalzemeleriGetirRestaurantResponse> ObdaRia.IxdeRoRetailService.RetailServiceSoap.MalzemeleriGetirRestaurantAsync(ObdaRia.IxdeRoRetailService.MalzemeleriGetirRestaurantRequest request) {
            return base.Channel.MalzemeleriGetirRestaurantAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ObdaRia.IxdeRoRetailService.FiyatBilgiGetirResponse ObdaRia.IxdeRoRetailService.RetailServiceSoap.FiyatBilgiGetir(ObdaRia.IxdeRoRetailService.FiyatBilgiGetirRequest request) {
            return base.Channel.FiyatBilgiGetir(request);
        }
        
        public ObdaRia.IxdeRoRetailService.FiyatBilgi[] FiyatBilgiGetir(string UserName, string Parola, string PlasiyerKodu, string AmbarKodu, bool SadeceDegisenler) {
            ObdaRia.IxdeRoRetailService.FiyatBilgiGetirRequest inValue = new ObdaRia.IxdeRoRetailService.FiyatBilgiGetirRequest();
            inValue.Body = new ObdaRia.IxdeRoRetailService.FiyatBilgiGetirRequestBody();
            inValue.Body.UserName = UserName;
            inValue.Body.Parola = Parola;
            inValue.Body.PlasiyerKodu = PlasiyerKodu;
            inValue.Body.AmbarKodu = AmbarKodu;
            inValue.Body.SadeceDegisenler = SadeceDegisenler;
            ObdaRia.IxdeRoRetailService.FiyatBilgiGetirResponse retVal = ((ObdaRia.IxdeRoRetailService.RetailServiceSoap)(this)).FiyatBilgiGetir(inValue);
            return retVal.Body.FiyatBilgiGetirResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ObdaRia.IxdeRoRetailService.FiyatBilgiGetirResponse> ObdaRia.IxdeRoRetailService.RetailServiceSoap.FiyatBilgiGetirAsync(ObdaRia.IxdeRoRetailService.FiyatBilgiGetirRequest request) {
            return base.Channel.FiyatBilgiGetirAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ObdaRia.IxdeRoRetailService.DovizKurBilgisiGetirResponse ObdaRia.IxdeRoRetailService.RetailServiceSoap.DovizKurBilgisiGetir(ObdaRia.IxdeRoRetailService.DovizKurBilgisiGetirRequest request) {
            return base.Channel.DovizKurBilgisiGetir(request);
        }
        
        public ObdaRia.IxdeRoRetailService.DovizKurBilgisi[] DovizKurBilgisiGetir(string UserName, string Parola, string PlasiyerKodu) {
            ObdaRia.IxdeRoRetailService.DovizKurBilgisiGetirRequest inValue = new ObdaRia.IxdeRoRetailService.DovizKurBilgisiGetirRequest();
            inValue.Body = new ObdaRia.IxdeRoRetailService.DovizKurBilgisiGetirRequestBody();
            inValue.Body.UserName = UserName;
            inValue.Body.Parola = Parola;
            inValue.Body.PlasiyerKodu = PlasiyerKodu;
            ObdaRia.IxdeRoRetailService.DovizKurBilgisiGetirResponse retVal = ((ObdaRia.IxdeRoRetailService.RetailServiceSoap)(this)).DovizKurBilgisiGetir(inValue);
            return retVal.Body.DovizKurBilgisiGetirResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ObdaRia.IxdeRoRetailService.DovizKurBilgisiGetirResponse> ObdaRia.IxdeRoRetailService.RetailServiceSoap.DovizKurBilgisiGetirAsync(ObdaRia.IxdeRoRetailService.DovizKurBilgisiGetirRequest request) {
            return base.Channel.DovizKurBilgisiGetirAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ObdaRia.IxdeRoRetailService.TemsilcileriGetirResponse ObdaRia.IxdeRoRetailService.RetailServiceSoap.TemsilcileriGetir(ObdaRia.IxdeRoRetailService.TemsilcileriGetirRequest request) {
            return base.Channel.TemsilcileriGetir(request);
        }
        
        public ObdaRia.IxdeRoRetailService.Temsilciler[] TemsilcileriGetir(string UserName, string Parola, string PlasiyerKodu) {
            ObdaRia.IxdeRoRetailService.TemsilcileriGetirRequest inValue = new ObdaRia.IxdeRoRetailService.TemsilcileriGetirRequest();
            inValue.Body = new ObdaRia.IxdeRoRetailService.TemsilcileriGetirRequestBody();
            inValue.Body.UserName = UserName;
            inValue.Body.Parola = Parola;
            inValue.Body.PlasiyerKodu = PlasiyerKodu;
            ObdaRia.IxdeRoRetailService.TemsilcileriGetirResponse retVal = ((ObdaRia.IxdeRoRetailService.RetailServiceSoap)(this)).TemsilcileriGetir(inValue);
            return retVal.Body.TemsilcileriGetirResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ObdaRia.IxdeRoRetailService.TemsilcileriGetirResponse> ObdaRia.IxdeRoRetailService.RetailServiceSoap.TemsilcileriGetirAsync(ObdaRia.IxdeRoRetailService.TemsilcileriGetirRequest request) {
            return base.Channel.TemsilcileriGetirAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ObdaRia.IxdeRoRetailService.OdemeTipiGetirResponse ObdaRia.IxdeRoRetailService.RetailServiceSoap.OdemeTipiGetir(ObdaRia.IxdeRoRetailService.OdemeTipiGetirRequest request) {
            return base.Channel.OdemeTipiGetir(request);
        }
        
        public ObdaRia.IxdeRoRetailService.PerakendeOdemeTipleriDto[] OdemeTipiGetir(string UserName, string Parola, string PlasiyerKodu, string AmbarKodu) {
            ObdaRia.IxdeRoRetailService.OdemeTipiGetirRequest inValue = new ObdaRia.IxdeRoRetailService.OdemeTipiGetirRequest();
            inValue.Body = new ObdaRia.IxdeRoRetailService.OdemeTipiGetirRequestBody();
            inValue.Body.UserName = UserName;
            inValue.Body.Parola = Parola;
            inValue.Body.PlasiyerKodu = PlasiyerKodu;
            inValue.Body.AmbarKodu = AmbarKodu;
            ObdaRia.IxdeRoRetailService.OdemeTipiGetirResponse retVal = ((ObdaRia.IxdeRoRetailService.RetailServiceSoap)(this)).OdemeTipiGetir(inValue);
            return retVal.Body.OdemeTipiGetirResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ObdaRia.IxdeRoRetailService.OdemeTipiGetirResponse> ObdaRia.IxdeRoRetailService.RetailServiceSoap.OdemeTipiGetirAsync(ObdaRia.IxdeRoRetailService.OdemeTipiGetirRequest request) {
            return base.Channel.OdemeTipiGetirAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ObdaRia.IxdeRoRetailService.BarkodBilgiGetirResponse ObdaRia.IxdeRoRetailService.RetailServiceSoap.BarkodBilgiGetir(ObdaRia.IxdeRoRetailService.BarkodBilgiGetirRequest request) {
            return base.Channel.BarkodBilgiGetir(request);
        }
        
        public ObdaRia.IxdeRoRetailService.Barkodlar[] BarkodBilgiGetir(string UserName, string Parola, string PlasiyerKodu, bool SadeceDegisenler) {
            ObdaRia.IxdeRoRetailService.BarkodBilgiGetirRequest inValue = new ObdaRia.IxdeRoRetailService.BarkodBilgiGetirRequest();
            inValue.Body = new ObdaRia.IxdeRoRetailService.BarkodBilgiGetirRequestBody();
            inValue.Body.UserName = UserName;
            inValue.Body.Parola = Parola;
            inValue.Body.PlasiyerKodu = PlasiyerKodu;
            inValue.Body.SadeceDegisenler = SadeceDegisenler;
            ObdaRia.IxdeRoRetailService.BarkodBilgiGetirResponse retVal = ((ObdaRia.IxdeRoRetailService.RetailServiceSoap)(this)).BarkodBilgiGetir(inValue);
            return retVal.Body.BarkodBilgiGetirResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ObdaRia.IxdeRoRetailService.BarkodBilgiGetirResponse> ObdaRia.IxdeRoRetailService.RetailServiceSoap.BarkodBilgiGetirAsync(ObdaRia.IxdeRoRetailService.BarkodBilgiGetirRequest request) {
            return base.Channel.BarkodBilgiGetirAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ObdaRia.IxdeRoRetailService.SatisKaydetResponse ObdaRia.IxdeRoRetailService.RetailServiceSoap.SatisKaydet(ObdaRia.IxdeRoRetailService.SatisKaydetRequest request) {
            return base.Channel.SatisKaydet(request);
        }
        
        public string SatisKaydet(string UserName, string Parola, string PlasiyerKodu, ObdaRia.IxdeRoRetailService.BelgeDetayPerakende[] belgeDetays, string AmbarKodu, string CariKodu, System.DateTime tarih, string No, int BelgeId, string Aciklama, int DovTuru, decimal DovizKuru, ObdaRia.IxdeRoRetailService.BelgeParcaliTahsilatlari[] tahsilatlar, int BelgeTuru) {
            ObdaRia.IxdeRoRetailService.SatisKaydetRequest inValue = new ObdaRia.IxdeRoRetailService.SatisKaydetRequest();
            inValue.Body = new ObdaRia.IxdeRoRetailService.SatisKaydetRequestBody();
            inValue.Body.UserName = UserName;
            inValue.Body.Parola = Parola;
            inValue.Body.PlasiyerKodu = PlasiyerKodu;
            inValue.Body.belgeDetays = belgeDetays;
            inValue.Body.AmbarKodu = AmbarKodu;
            inValue.Body.CariKodu = CariKodu;
            inValue.Body.tarih = tarih;
            inValue.Body.No = No;
            inValue.Body.BelgeId = BelgeId;
            inValue.Body.Aciklama = Aciklama;
            inValue.Body.DovTuru = DovTuru;
            inValue.Body.DovizKuru = DovizKuru;
            inValue.Body.tahsilatlar = tahsilatlar;
            inValue.Body.BelgeTuru = BelgeTuru;
            ObdaRia.IxdeRoRetailService.SatisKaydetResponse retVal = ((ObdaRia.IxdeRoRetailService.RetailServiceSoap)(this)).SatisKaydet(inValue);
            return retVal.Body.SatisKaydetResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ObdaRia.IxdeRoRetailService.SatisKaydetResponse> ObdaRia.IxdeRoRetailService.RetailServiceSoap.SatisKaydetAsync(ObdaRia.IxdeRoRetailService.SatisKaydetRequest request) {
            return base.Channel.SatisKaydetAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ObdaRia.IxdeRoRetailService.SatisKaydetV2Response ObdaRia.IxdeRoRetailService.RetailServiceSoap.SatisKaydetV2(ObdaRia.IxdeRoRetailService.SatisKaydetV2Request request) {
            return base.Channel.SatisKaydetV2(request);
        }
        
        public string SatisKaydetV2(string UserName, string Parola, string PlasiyerKodu, ObdaRia.IxdeRoRetailService.BelgeDetayPerakende[] belgeDetays, string AmbarKodu, string CariKodu, System.DateTime tarih, string No, int BelgeId, string Aciklama, int DovTuru, decimal DovizKuru, ObdaRia.IxdeRoRetailService.BelgeParcaliTahsilatlari[] tahsilatlar, int BelgeTuru, string TemsilciStKodu) {
            ObdaRia.IxdeRoRetailService.SatisKaydetV2Request inValue = new ObdaRia.IxdeRoRetailService.SatisKaydetV2Request();
            inValue.Body = new ObdaRia.IxdeRoRetailService.SatisKaydetV2RequestBody();
            inValue.Body.UserName = UserName;
            inValue.Body.Parola = Parola;
            inValue.Body.PlasiyerKodu = PlasiyerKodu;
            inValue.Body.belgeDetays = belgeDetays;
            inValue.Body.AmbarKodu = AmbarKodu;
            inValue.Body.CariKodu = CariKodu;
            inValue.Body.tarih = tarih;
            inValue.Body.No = No;
            inValue.Body.BelgeId = BelgeId;
            inValue.Body.Aciklama = Aciklama;
            inValue.Body.DovTuru = DovTuru;
            inValue.Body.DovizKuru = DovizKuru;
            inValue.Body.tahsilatlar = tahsilatlar;
            inValue.Body.BelgeTuru = BelgeTuru;
            inValue.Body.TemsilciStKodu = TemsilciStKodu;
            ObdaRia.IxdeRoRetailService.SatisKaydetV2Response retVal = ((ObdaRia.IxdeRoRetailService.RetailServiceSoap)(this)).SatisKaydetV2(inValue);
            return retVal.Body.SatisKaydetV2Result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ObdaRia.IxdeRoRetailService.SatisKaydetV2Response> ObdaRia.IxdeRoRetailService.RetailServiceSoap.SatisKaydetV2Async(ObdaRia.IxdeRoRetailService.SatisKaydetV2Request request) {
            return base.Channel.SatisKaydetV2Async(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ObdaRia.IxdeRoRetailService.SatisKaydetV3Response ObdaRia.IxdeRoRetailService.RetailServiceSoap.SatisKaydetV3(ObdaRia.IxdeRoRetailService.SatisKaydetV3Request request) {
            return base.Channel.SatisKaydetV3(request);
        }
        
        public string SatisKaydetV3(string UserName, string Parola, string PlasiyerKodu, ObdaRia.IxdeRoRetailService.BelgeDetayPerakende[] belgeDetays, string AmbarKodu, string CariKodu, System.DateTime tarih, string No, int BelgeId, string Aciklama, int DovTuru, decimal DovizKuru, ObdaRia.IxdeRoRetailService.BelgeParcaliTahsilatlari[] tahsilatlar, int BelgeTuru, string TemsilciStKodu, bool Veresiye) {
            ObdaRia.IxdeRoRetailService.SatisKaydetV3Request inValue = new ObdaRia.IxdeRoRetailService.SatisKaydetV3Request();
            inValue.Body = new ObdaRia.IxdeRoRetailService.SatisKaydetV3RequestBody();
            inValue.Body.UserName = UserName;
            inValue.Body.Parola = Parola;
            inValue.Body.PlasiyerKodu = PlasiyerKodu;
            inValue.Body.belgeDetays = belgeDetays;
            inValue.Body.AmbarKodu = AmbarKodu;
            inValue.Body.CariKodu = CariKodu;
            inValue.Body.tarih = tarih;
            inValue.Body.No = No;
            inValue.Body.BelgeId = BelgeId;
            inValue.Body.Aciklama = Aciklama;
            inValue.Body.DovTuru = DovTuru;
            inValue.Body.DovizKuru = DovizKuru;
            inValue.Body.tahsilatlar = tahsilatlar;
            inValue.Body.BelgeTuru = BelgeTuru;
            inValue.Body.TemsilciStKodu = TemsilciStKodu;
            inValue.Body.Veresiye = Veresiye;
            ObdaRia.IxdeRoRetailService.SatisKaydetV3Response retVal = ((ObdaRia.IxdeRoRetailService.RetailServiceSoap)(this)).SatisKaydetV3(inValue);
            return retVal.Body.SatisKaydetV3Result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ObdaRia.IxdeRoRetailService.SatisKaydetV3Response> ObdaRia.IxdeRoRetailService.RetailServiceSoap.SatisKaydetV3Async(ObdaRia.IxdeRoRetailService.SatisKaydetV3Request request) {
            return base.Channel.SatisKaydetV3Async(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ObdaRia.IxdeRoRetailService.GunSonuBildirimResponse ObdaRia.IxdeRoRetailService.RetailServiceSoap.GunSonuBildirim(ObdaRia.IxdeRoRetailService.GunSonuBildirimRequest request) {
            return base.Channel.GunSonuBildirim(request);
        }
        
        public string GunSonuBildirim(string UserName, string Parola, string PlasiyerKodu, string AmbarKodu, System.DateTime tarih) {
            ObdaRia.IxdeRoRetailService.GunSonuBildirimRequest inValue = new ObdaRia.IxdeRoRetailService.GunSonuBildirimRequest();
            inValue.Body = new ObdaRia.IxdeRoRetailService.GunSonuBildirimRequestBody();
            inValue.Body.UserName = UserName;
            inValue.Body.Parola = Parola;
            inValue.Body.PlasiyerKodu = PlasiyerKodu;
            inValue.Body.AmbarKodu = AmbarKodu;
            inValue.Body.tarih = tarih;
            ObdaRia.IxdeRoRetailService.GunSonuBildirimResponse retVal = ((ObdaRia.IxdeRoRetailService.RetailServiceSoap)(this)).GunSonuBildirim(inValue);
            return retVal.Body.GunSonuBildirimResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ObdaRia.IxdeRoRetailService.GunSonuBildirimResponse> ObdaRia.IxdeRoRetailService.RetailServiceSoap.GunSonuBildirimAsync(ObdaRia.IxdeRoRetailService.GunSonuBildirimRequest request) {
            return base.Channel.GunSonuBildirimAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ObdaRia.IxdeRoRetailService.HelloWorldResponse ObdaRia.IxdeRoRetailService.RetailServiceSoap.HelloWorld(ObdaRia.IxdeRoRetailService.HelloWorldRequest request) {
            return base.Channel.HelloWorld(request);
        }
        
        public string HelloWorld() {
            ObdaRia.IxdeRoRetailService.HelloWorldRequest inValue = new ObdaRia.IxdeRoRetailService.HelloWorldRequest();
            inValue.Body = new ObdaRia.IxdeRoRetailService.HelloWorldRequestBody();
            ObdaRia.IxdeRoRetailService.HelloWorldResponse retVal = ((ObdaRia.IxdeRoRetailService.RetailServiceSoap)(this)).HelloWorld(inValue);
            return retVal.Body.HelloWorldResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ObdaRia.IxdeRoRetailService.HelloWorldResponse> ObdaRia.IxdeRoRetailService.RetailServiceSoap.HelloWorldAsync(ObdaRia.IxdeRoRetailService.HelloWorldRequest request) {
            return base.Channel.HelloWorldAsync(request);
        }
    }
}
