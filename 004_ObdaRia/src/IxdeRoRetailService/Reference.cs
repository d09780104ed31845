/*
 * Three request-body data contracts in the tempuri.org namespace carry a sales record to the
 * service: credentials, a code list, an array of line details, document header values and an array
 * of payment parts. SatisKaydetV2RequestBody repeats every member of SatisKaydetRequestBody and
 * adds TemsilciStKodu at Order 14. SatisKaydetV3RequestBody repeats V2 and adds Veresiye at Order
 * 15. The types hold no logic. Callers fill the public fields, either directly or through the full
 * constructor, and the DataContractSerializer writes the fields as XML elements sorted by their
 * Order values.
 */
namespace ObdaRia.IxdeRoRetailService {
    
    
    /// <summary>
    /// DebuggerStepThrough makes the debugger step over these members. EditorBrowsable Advanced can
    /// hide the type from IntelliSense lists, but it stays public and usable.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    [global::System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class SatisKaydetRequestBody {
        /// <summary>
        /// With EmitDefaultValue=false, a null string is left out of the message rather than sent
        /// as an empty or nil element. The same holds for every string and array member in all
        /// three classes.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string UserName;
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string Parola;
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string PlasiyerKodu;
        /// <summary>
        /// Array elements are serialized in index order. A null array is omitted from the message,
        /// but an empty array is still written as an empty element.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public ObdaRia.IxdeRoRetailService.BelgeDetayPerakende[] belgeDetays;
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string AmbarKodu;
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string CariKodu;
        /// <summary>
        /// No EmitDefaultValue=false here, so tarih is always written. After the parameterless
        /// constructor it holds default(DateTime), which is DateTime.MinValue, and that value is
        /// sent unless the caller sets the field.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public System.DateTime tarih;
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=7)]
        public string No;
        /// <summary>
        /// As an int with default emission, BelgeId is sent even when it is 0. A zero therefore
        /// reaches the service as an explicit value, not as a missing element.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public int BelgeId;
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=9)]
        public string Aciklama;
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=10)]
        public int DovTuru;
        /// <summary>
        /// DovizKuru is a decimal that is always emitted, so an unset rate goes out as 0.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=11)]
        public decimal DovizKuru;
        /// <summary>
        /// Order 12 places the payment array after DovizKuru and before BelgeTuru. Because element
        /// order follows the Order values, changing a number changes the element sequence on the
        /// wire.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=12)]
        public ObdaRia.IxdeRoRetailService.BelgeParcaliTahsilatlari[] tahsilatlar;
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=13)]
        public int BelgeTuru;
        
        /// <summary>
        /// Leaves every field at its default: strings and arrays null, so they are omitted, and
        /// value types zero or MinValue, so they are still sent.
        /// </summary>
        public SatisKaydetRequestBody() {
        }
        
        /// <summary>
        /// Copies each argument into the field of the same name, with no checks. Null, empty or
        /// out-of-range values pass through unchanged.
        /// </summary>
        public SatisKaydetRequestBody(string UserName, string Parola, string PlasiyerKodu, ObdaRia.IxdeRoRetailService.BelgeDetayPerakende[] belgeDetays, string AmbarKodu, string CariKodu, System.DateTime tarih, string No, int BelgeId, string Aciklama, int DovTuru, decimal DovizKuru, ObdaRia.IxdeRoRetailService.BelgeParcaliTahsilatlari[] tahsilatlar, int BelgeTuru) {
            this.UserName = UserName;
            this.Parola = Parola;
            this.PlasiyerKodu = PlasiyerKodu;
            // Only the array reference is stored. Changes the caller makes to the array elements
            // before serialization therefore appear in the sent message.
            this.belgeDetays = belgeDetays;
            this.AmbarKodu = AmbarKodu;
            this.CariKodu = CariKodu;
            this.tarih = tarih;
            this.No = No;
            this.BelgeId = BelgeId;
            this.Aciklama = Aciklama;
            this.DovTuru = DovTuru;
            this.DovizKuru = DovizKuru;
            // Stored by reference in the same way as belgeDetays.
            this.tahsilatlar = tahsilatlar;
            this.BelgeTuru = BelgeTuru;
        }
    }
    
    /// <summary>
    /// Has the same attributes and members as SatisKaydetRequestBody for Orders 0 through 13, so
    /// both produce identical elements for those members.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    [global::System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class SatisKaydetV2RequestBody {
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string UserName;
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string Parola;
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string PlasiyerKodu;
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public ObdaRia.IxdeRoRetailService.BelgeDetayPerakende[] belgeDetays;
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string AmbarKodu;
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string CariKodu;
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public System.DateTime tarih;
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=7)]
        public string No;
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public int BelgeId;
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=9)]
        public string Aciklama;
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=10)]
        public int DovTuru;
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=11)]
        public decimal DovizKuru;
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=12)]
        public ObdaRia.IxdeRoRetailService.BelgeParcaliTahsilatlari[] tahsilatlar;
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=13)]
        public int BelgeTuru;
        /// <summary>
        /// This is the only member that V2 adds. Order 14 places it after BelgeTuru, and a null
        /// value omits it from the message.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=14)]
        public string TemsilciStKodu;
        
        /// <summary>
        /// Leaves TemsilciStKodu null as well, so a V2 body built this way serializes the same
        /// elements as the first class.
        /// </summary>
        public SatisKaydetV2RequestBody() {
        }
        
        /// <summary>
        /// Takes the fourteen members of the first class in the same sequence, then TemsilciStKodu
        /// last.
        /// </summary>
        public SatisKaydetV2RequestBody(string UserName, string Parola, string PlasiyerKodu, ObdaRia.IxdeRoRetailService.BelgeDetayPerakende[] belgeDetays, string AmbarKodu, string CariKodu, System.DateTime tarih, string No, int BelgeId, string Aciklama, int DovTuru, decimal DovizKuru, ObdaRia.IxdeRoRetailService.BelgeParcaliTahsilatlari[] tahsilatlar, int BelgeTuru, string TemsilciStKodu) {
            this.UserName = UserName;
            this.Parola = Parola;
            this.PlasiyerKodu = PlasiyerKodu;
            this.belgeDetays = belgeDetays;
            this.AmbarKodu = AmbarKodu;
            this.CariKodu = CariKodu;
            this.tarih = tarih;
            this.No = No;
            this.BelgeId = BelgeId;
            this.Aciklama = Aciklama;
            this.DovTuru = DovTuru;
            this.DovizKuru = DovizKuru;
            this.tahsilatlar = tahsilatlar;
            this.BelgeTuru = BelgeTuru;
            // TemsilciStKodu is the one extra assignment compared with the first constructor.
            this.TemsilciStKodu = TemsilciStKodu;
        }
    }
    
    /// <summary>
    /// Extends the V2 layout with one further member. Orders 0 through 14 match V2 exactly.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    [global::System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class SatisKaydetV3RequestBody {
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string UserName;
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string Parola;
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string PlasiyerKodu;
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public ObdaRia.IxdeRoRetailService.BelgeDetayPerakende[] belgeDetays;
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string AmbarKodu;
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string CariKodu;
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public System.DateTime tarih;
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=7)]
        public string No;
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public int BelgeId;
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=9)]
        public string Aciklama;
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=10)]
        public int DovTuru;
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=11)]
        public decimal DovizKuru;
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=12)]
        public ObdaRia.IxdeRoRetailService.BelgeParcaliTahsilatlari[] tahsilatlar;
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=13)]
        public int BelgeTuru;
        /// <summary>
        /// Optional like the other strings: it is sent only when the value is not null.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=14)]
        public string TemsilciStKodu;
        /// <summary>
        /// As a bool with default emission, Veresiye is always written, so the parameterless
        /// constructor sends false rather than leaving the element out.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=15)]
        public bool Veresiye;
        
        /// <summary>
        /// Gives the same defaults as V2, with Veresiye additionally set to false.
        /// </summary>
        public SatisKaydetV3RequestBody() {
        }
        
        /// <summary>
        /// The parameter order matches V2 with Veresiye appended. Positional callers moving from V2
        /// only need to add the final argument.
        /// </summary>
        public SatisKaydetV3RequestBody(string UserName, string Parola, string PlasiyerKodu, ObdaRia.IxdeRoRetailService.BelgeDetayPerakende[] belgeDetays, string AmbarKodu, string CariKodu, System.DateTime tarih, string No, int BelgeId, string Aciklama, int DovTuru, decimal DovizKuru, ObdaRia.IxdeRoRetailService.BelgeParcaliTahsilatlari[] tahsilatlar, int BelgeTuru, string TemsilciStKodu, bool Veresiye) {
            this.UserName = UserName;
            this.Parola = Parola;
            this.PlasiyerKodu = PlasiyerKodu;
            this.belgeDetays = belgeDetays;
            this.AmbarKodu = AmbarKodu;
            this.CariKodu = CariKodu;
            this.tarih = tarih;
            this.No = No;
            this.BelgeId = BelgeId;
            this.Aciklama = Aciklama;
            this.DovTuru = DovTuru;
            this.DovizKuru = DovizKuru;
            this.tahsilatlar = tahsilatlar;
            this.BelgeTuru = BelgeTuru;
            this.TemsilciStKodu = TemsilciStKodu;
            // Veresiye is the last assignment. Its Order value of 15 also makes it the last
            // element serialized.
            this.Veresiye = Veresiye;
        }
    }
}
