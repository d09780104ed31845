namespace ObdaRia.IxdeRoRetailService {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="Urun", Namespace="http://tempuri.org/")]
    public class Urun : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private int PerakendeButonNoField;
        
        private bool TaritiliUrunField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string KoduField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AdiField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string KategoriField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Kategori1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Kategori2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Kategori3Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AnabrmField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Brm1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Brm2Field;
        
        private double StokAnaBrmField;
        
        private double Fiyat1Field;
        
        private double Fiyat2Field;
        
        private double Carpan1Field;
        
        private double Carpan2Field;
        
        private double KdvOranField;
        
        private System.DateTime SqlZamanField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string BarkodField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Barkod2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string GrupkodField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Kod1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Kod2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Kod3Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Kod4Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Kod5Field;
        
        private int VadeGunField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TurKategorisiField;
        
        private double MaliyetField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Kull1sField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Kull2sField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Kull3sField;
        
        private double Barkod1FiyatField;
        
        private double Barkod2FiyatField;
        
        private double Barkod3FiyatField;
        
        private double MalFazlasiField;
        
        private double MalFazlasi2Field;
        
        private double MalFazlasi3Field;
        
        private double MalFazlasiHediyesiField;
        
        private double MalFazlasiHediyesi2Field;
        
        private double MalFazlasiHediyesi3Field;
        
        private double FiyatS1Field;
        
        private double FiyatS2Field;
        
        private double FiyatS3Field;
        
        private double FiyatS4Field;
        
        private double FiyatS5Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RestaurantSecenek1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RestaurantSecenek2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RestaurantSecenek3Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RestaurantSecenek4Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RestaurantSecenek5Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RestaurantSecenek6Field;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int PerakendeButonNo {
            get {
                return this.PerakendeButonNoField;
            }
            set {
                if ((this.PerakendeButonNoField.Equals(value) != true)) {
                    this.PerakendeButonNoField = value;
                    this.RaisePropertyChanged("PerakendeButonNo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool TaritiliUrun {
            get {
                return this.TaritiliUrunField;
            }
            set {
                if ((this.TaritiliUrunField.Equals(value) != true)) {
                    this.TaritiliUrunField = value;
                    this.RaisePropertyChanged("TaritiliUrun");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string Kodu {
            get {
                return this.KoduField;
            }
            set {
                if ((object.ReferenceEquals(this.KoduField, value) != true)) {
                    this.KoduField = value;
                    this.RaisePropertyChanged("Kodu");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string Adi {
            get {
                return this.AdiField;
            }
            set {
                if ((object.ReferenceEquals(this.AdiField, value) != true)) {
                    this.AdiField = value;
                    this.RaisePropertyChanged("Adi");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string Kategori {
            get {
                return this.KategoriField;
            }
            set {
                if ((object.ReferenceEquals(this.KategoriField, value) != true)) {
                    this.KategoriField = value;
                    this.RaisePropertyChanged("Kategori");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string Kategori1 {
            get {
                return this.Kategori1Field;
            }
            set {
                if ((object.ReferenceEquals(this.Kategori1Field, value) != true)) {
                    this.Kategori1Field = value;
                    this.RaisePropertyChanged("Kategori1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public string Kategori2 {
            get {
                return this.Kategori2Field;
            }
            set {
                if ((object.ReferenceEquals(this.Kategori2Field, value) != true)) {
                    this.Kategori2Field = value;
                    this.RaisePropertyChanged("Kategori2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=7)]
        public string Kategori3 {
            get {
                return this.Kategori3Field;
            }
            set {
                if ((object.ReferenceEquals(this.Kategori3Field, value) != true)) {
                    this.Kategori3Field = value;
                    this.RaisePropertyChanged("Kategori3");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=8)]
        public string Anabrm {
            get {
                return this.AnabrmField;
            }
            set {
                if ((object.ReferenceEquals(this.AnabrmField, value) != true)) {
                    this.AnabrmField = value;
                    this.RaisePropertyChanged("Anabrm");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=9)]
        public string Brm1 {
            get {
                return this.Brm1Field;
            }
            set {
                if ((object.ReferenceEquals(this.Brm1Field, value) != true)) {
                    this.Brm1Field = value;
                    this.RaisePropertyChanged("Brm1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=10)]
        public string Brm2 {
            get {
                return this.Brm2Field;
            }
            set {
                if ((object.ReferenceEquals(this.Brm2Field, value) != true)) {
                    this.Brm2Field = value;
                    this.RaisePropertyChanged("Brm2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=11)]
        public double StokAnaBrm {
            get {
                return this.StokAnaBrmField;
            }
            set {
                if ((this.StokAnaBrmField.Equals(value) != true)) {
                    this.StokAnaBrmField = value;
                    this.RaisePropertyChanged("StokAnaBrm");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=12)]
        public double Fiyat1 {
            get {
                return this.Fiyat1Field;
            }
            set {
                if ((this.Fiyat1Field.Equals(value) != true)) {
                    this.Fiyat1Field = value;
                    this.RaisePropertyChanged("Fiyat1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=13)]
        public double Fiyat2 {
            get {
                return this.Fiyat2Field;
            }
            set {
                if ((this.Fiyat2Field.Equals(value) != true)) {
                    this.Fiyat2Field = value;
                    this.RaisePropertyChanged("Fiyat2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=14)]
        public double Carpan1 {
            get {
                return this.Carpan1Field;
            }
            set {
                if ((this.Carpan1Field.Equals(value) != true)) {
                    this.Carpan1Field = value;
                    this.RaisePropertyChanged("Carpan1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=15)]
        public double Carpan2 {
            get {
                return this.Carpan2Field;
            }
            set {
                if ((this.Carpan2Field.Equals(value) != true)) {
                    this.Carpan2Field = value;
                    this.RaisePropertyChanged("Carpan2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=16)]
        public double KdvOran {
            get {
                return this.KdvOranField;
            }
            set {
                if ((this.KdvOranField.Equals(value) != true)) {
                    this.KdvOranField = value;
                    this.RaisePropertyChanged("KdvOran");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=17)]
        public System.DateTime SqlZaman {
            get {
                return this.SqlZamanField;
            }
            set {
                if ((this.SqlZamanField.Equals(value) != true)) {
                    this.SqlZamanField = value;
                    this.RaisePropertyChanged("SqlZaman");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=18)]
        public string Barkod {
            get {
                return this.BarkodField;
            }
            set {
                if ((object.ReferenceEquals(this.BarkodField, value) != true)) {
                    this.BarkodField = value;
                    this.RaisePropertyChanged("Barkod");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=19)]
        public string Barkod2 {
            get {
                return this.Barkod2Field;
            }
            set {
                if ((object.ReferenceEquals(this.Barkod2Field, value) != true)) {
                    this.Barkod2Field = value;
                    this.RaisePropertyChanged("Barkod2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=20)]
        public string Grupkod {
            get {
                return this.GrupkodField;
            }
            set {
                if ((object.ReferenceEquals(this.GrupkodField, value) != true)) {
                    this.GrupkodField = value;
                    this.RaisePropertyChanged("Grupkod");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=21)]
        public string Kod1 {
            get {
                return this.Kod1Field;
            }
            set {
                if ((object.ReferenceEquals(this.Kod1Field, value) != true)) {
                    this.Kod1Field = value;
                    this.RaisePropertyChanged("Kod1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=22)]
        public string Kod2 {
            get {
                return this.Kod2Field;
            }
            set {
                if ((object.ReferenceEquals(this.Kod2Field, value) != true)) {
                    this.Kod2Field = value;
                    this.RaisePropertyChanged("Kod2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=23)]
        public string Kod3 {
            get {
                return this.Kod3Field;
            }
            set {
                if ((object.ReferenceEquals(this.Kod3Field, value) != true)) {
                    this.Kod3Field = value;
                    this.RaisePropertyChanged("Kod3");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=24)]
        public string Kod4 {
            get {
                return this.Kod4Field;
            }
            set {
                if ((object.ReferenceEquals(this.Kod4Field, value) != true)) {
                    this.Kod4Field = value;
                    this.RaisePropertyChanged("Kod4");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=25)]
        public string Kod5 {
            get {
                return this.Kod5Field;
            }
            set {
                if ((object.ReferenceEquals(this.Kod5Field, value) != true)) {
                    this.Kod5Field = value;
                    this.RaisePropertyChanged("Kod5");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=26)]
        public int VadeGun {
            get {
                return this.VadeGunField;
            }
            set {
                if ((this.VadeGunField.Equals(value) != true)) {
                    this.VadeGunField = value;
                    this.RaisePropertyChanged("VadeGun");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=27)]
        public string TurKategorisi {
            get {
                return this.TurKategorisiField;
            }
            set {
                if ((object.ReferenceEquals(this.TurKategorisiField, value) != true)) {
                    this.TurKategorisiField = value;
                    this.RaisePropertyChanged("TurKategorisi");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=28)]
        public double Maliyet {
            get {
                return this.MaliyetField;
            }
            set {
                if ((this.MaliyetField.Equals(value) != true)) {
                    this.MaliyetField = value;
                    this.RaisePropertyChanged("Maliyet");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=29)]
        public string Kull1s {
            get {
                return this.Kull1sField;
            }
            set {
                if ((object.ReferenceEquals(this.Kull1sField, value) != true)) {
                    this.Kull1sField = value;
                    this.RaisePropertyChanged("Kull1s");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=30)]
        public string Kull2s {
            get {
                return this.Kull2sField;
            }
            set {
                if ((object.ReferenceEquals(this.Kull2sField, value) != true)) {
                    this.Kull2sField = value;
                    this.RaisePropertyChanged("Kull2s");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=31)]
        public string Kull3s {
            get {
                return this.Kull3sField;
            }
            set {
                if ((object.ReferenceEquals(this.Kull3sField, value) != true)) {
                    this.Kull3sField = value;
                    this.RaisePropertyChanged("Kull3s");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=32)]
        public double Barkod1Fiyat {
            get {
                return this.Barkod1FiyatField;
            }
            set {
                if ((this.Barkod1FiyatField.Equals(value) != true)) {
                    this.Barkod1FiyatField = value;
                    this.RaisePropertyChanged("Barkod1Fiyat");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=33)]
        public double Barkod2Fiyat {
            get {
                return this.Barkod2FiyatField;
            }
            set {
                if ((this.Barkod2FiyatField.Equals(value) != true)) {
                    this.Barkod2FiyatField = value;
                    this.RaisePropertyChanged("Barkod2Fiyat");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=34)]
        public double Barkod3Fiyat {
            get {
                return this.Barkod3FiyatField;
            }
            set {
                if ((this.Barkod3FiyatField.Equals(value) != true)) {
                    this.Barkod3FiyatField = value;
                    this.RaisePropertyChanged("Barkod3Fiyat");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=35)]
        public double MalFazlasi {
            get {
                return this.MalFazlasiField;
            }
            set {
                if ((this.MalFazlasiField.Equals(value) != true)) {
                    this.MalFazlasiField = value;
                    this.RaisePropertyChanged("MalFazlasi");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=36)]
        public double MalFazlasi2 {
            get {
                return this.MalFazlasi2Field;
            }
            set {
                if ((this.MalFazlasi2Field.Equals(value) != true)) {
                    this.MalFazlasi2Field = value;
                    this.RaisePropertyChanged("MalFazlasi2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=37)]
        public double MalFazlasi3 {
            get {
                return this.MalFazlasi3Field;
            }
            set {
                if ((this.MalFazlasi3Field.Equals(value) != true)) {
                    this.MalFazlasi3Field = value;
                    this.RaisePropertyChanged("MalFazlasi3");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=38)]
        public double MalFazlasiHediyesi {
            get {
                return this.MalFazlasiHediyesiField;
            }
            set {
                if ((this.MalFazlasiHediyesiField.Equals(value) != true)) {
                    this.MalFazlasiHediyesiField = value;
                    this.RaisePropertyChanged("MalFazlasiHediyesi");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=39)]
        public double MalFazlasiHediyesi2 {
            get {
                return this.MalFazlasiHediyesi2Field;
            }
            set {
                if ((this.MalFazlasiHediyesi2Field.Equals(value) != true)) {
                    this.MalFazlasiHediyesi2Field = value;
                    this.RaisePropertyChanged("MalFazlasiHediyesi2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=40)]
        public double MalFazlasiHediyesi3 {
            get {
                return this.MalFazlasiHediyesi3Field;
            }
            set {
                if ((this.MalFazlasiHediyesi3Field.Equals(value) != true)) {
                    this.MalFazlasiHediyesi3Field = value;
                    this.RaisePropertyChanged("MalFazlasiHediyesi3");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=41)]
        public double FiyatS1 {
            get {
                return this.FiyatS1Field;
            }
            set {
                if ((this.FiyatS1Field.Equals(value) != true)) {
                    this.FiyatS1Field = value;
                    this.RaisePropertyChanged("FiyatS1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=42)]
        public double FiyatS2 {
            get {
                return this.FiyatS2Field;
            }
            set {
                if ((this.FiyatS2Field.Equals(value) != true)) {
                    this.FiyatS2Field = value;
                    this.RaisePropertyChanged("FiyatS2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=43)]
        public double FiyatS3 {
            get {
                return this.FiyatS3Field;
            }
            set {
                if ((this.FiyatS3Field.Equals(value) != true)) {
                    this.FiyatS3Field = value;
                    this.RaisePropertyChanged("FiyatS3");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=44)]
        public double FiyatS4 {
            get {
                return this.FiyatS4Field;
            }
            set {
                if ((this.FiyatS4Field.Equals(value) != true)) {
                    this.FiyatS4Field = value;
                    this.RaisePropertyChanged("FiyatS4");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=45)]
        public double FiyatS5 {
            get {
                return this.FiyatS5Field;
            }
            set {
                if ((this.FiyatS5Field.Equals(value) != true)) {
                    this.FiyatS5Field = value;
                    this.RaisePropertyChanged("FiyatS5");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=46)]
        public string RestaurantSecenek1 {
            get {
                return this.RestaurantSecenek1Field;
            }
            set {
                if ((object.ReferenceEquals(this.RestaurantSecenek1Field, value) != true)) {
                    this.RestaurantSecenek1Field = value;
                    this.RaisePropertyChanged("RestaurantSecenek1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=47)]
        public string RestaurantSecenek2 {
            get {
                return this.RestaurantSecenek2Field;
            }
            set {
                if ((object.ReferenceEquals(this.RestaurantSecenek2Field, value) != true)) {
                    this.RestaurantSecenek2Field = value;
                    this.RaisePropertyChanged("RestaurantSecenek2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=48)]
        public string RestaurantSecenek3 {
            get {
                return this.RestaurantSecenek3Field;
            }
            set {
                if ((object.ReferenceEquals(this.RestaurantSecenek3Field, value) != true)) {
                    this.RestaurantSecenek3Field = value;
                    this.RaisePropertyChanged("RestaurantSecenek3");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=49)]
        public string RestaurantSecenek4 {
            get {
                return this.RestaurantSecenek4Field;
            }
            set {
                if ((object.ReferenceEquals(this.RestaurantSecenek4Field, value) != true)) {
                    this.RestaurantSecenek4Field = value;
                    this.RaisePropertyChanged("RestaurantSecenek4");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=50)]
        public string RestaurantSecenek5 {
            get {
                return this.RestaurantSecenek5Field;
            }
            set {
                if ((object.ReferenceEquals(this.RestaurantSecenek5Field, value) != true)) {
                    this.RestaurantSecenek5Field = value;
                    this.RaisePropertyChanged("RestaurantSecenek5");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=51)]
        public string RestaurantSecenek6 {
            get {
                return this.RestaurantSecenek6Field;
            }
            set {
                if ((object.ReferenceEquals(this.RestaurantSecenek6Field, value) != true)) {
                    this.RestaurantSecenek6Field = value;
                    this.RaisePropertyChanged("RestaurantSecenek6");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="FiyatBilgi", Namespace="http://tempuri.org/")]
    public class FiyatBilgi : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CariKoduField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CariGrupKoduField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CariAltGrupKoduField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string OdemeKoduField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string StokKoduField;
        
        private System.DateTime BasTarihField;
        
        private System.DateTime BitTarihField;
        
        private double FiyatField;
        
        private decimal DovizliFiyatField;
        
        private int DovizTuruField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Kod1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Kod2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Kod3Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Kod4Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Kod5Field;
        
        private int OncelikField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FiyatGrubuField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string BasTarihStrField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string BitTarihStrField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string CariKodu {
            get {
                return this.CariKoduField;
            }
            set {
                if ((object.ReferenceEquals(this.CariKoduField, value) != true)) {
                    this.CariKoduField = value;
                    this.RaisePropertyChanged("CariKodu");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue = false, Order = 1)]
        public string CariGrupKodu {
            get {
                return this.CariGrupKoduField;
            }
            set {
                if ((object.ReferenceEquals(this.CariGrupKoduField, value) != true)) {
                    this.CariGrupKoduField = value;
                    this.RaisePropertyChanged("CariGrupKodu");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string CariAltGrupKodu {
            get {
                return this.CariAltGrupKoduField;
            }
            set {
                if ((object.ReferenceEquals(this.CariAltGrupKoduField, value) != true)) {
                    this.CariAltGrupKoduField = value;
                    this.RaisePropertyChanged("CariAltGrupKodu");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string OdemeKodu {
            get {
                return this.OdemeKoduField;
            }
            set {
                if ((object.ReferenceEquals(this.OdemeKoduField, value) != true)) {
                    this.OdemeKoduField = value;
                    this.RaisePropertyChanged("OdemeKodu");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string StokKodu {
            get {
                return this.StokKoduField;
            }
            set {
                if ((object.ReferenceEquals(this.StokKoduField, value) != true)) {
                    this.StokKoduField = value;
                    this.RaisePropertyChanged("StokKodu");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public System.DateTime BasTarih {
            get {
                return this.BasTarihField;
            }
            set {
                if ((this.BasTarihField.Equals(value) != true)) {
                    this.BasTarihField = value;
                    this.RaisePropertyChanged("BasTarih");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
        public System.DateTime BitTarih {
            get {
                return this.BitTarihField;
            }
            set {
                if ((this.BitTarihField.Equals(value) != true)) {
                    this.BitTarihField = value;
                    this.RaisePropertyChanged("BitTarih");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=7)]
        public double Fiyat {
            get {
                return this.FiyatField;
            }
            set {
                if ((this.FiyatField.Equals(value) != true)) {
                    this.FiyatField = value;
                    this.RaisePropertyChanged("Fiyat");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=8)]
        public decimal DovizliFiyat {
            get {
                return this.DovizliFiyatField;
            }
            set {
                if ((this.DovizliFiyatField.Equals(value) != true)) {
                    this.DovizliFiyatField = value;
                    this.RaisePropertyChanged("DovizliFiyat");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=9)]
        public int DovizTuru {
            get {
                return this.DovizTuruField;
            }
            set {
                if ((this.DovizTuruField.Equals(value) != true)) {
                    this.DovizTuruField = value;
                    this.RaisePropertyChanged("DovizTuru");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=10)]
        public string Kod1 {
            get {
                return this.Kod1Field;
            }
            set {
                if ((object.ReferenceEquals(this.Kod1Field, value) != true)) {
                    this.Kod1Field = value;
                    this.RaisePropertyChanged("Kod1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=11)]
        public string Kod2 {
            get {
                return this.Kod2Field;
            }
            set {
                if ((object.ReferenceEquals(this.Kod2Field, value) != true)) {
                    this.Kod2Field = value;
                    this.RaisePropertyChanged("Kod2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=12)]
        public string Kod3 {
            get {
                return this.Kod3Field;
            }
            set {
                if ((object.ReferenceEquals(this.Kod3Field, value) != true)) {
                    this.Kod3Field = value;
                    this.RaisePropertyChanged("Kod3");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=13)]
        public string Kod4 {
            get {
                return this.Kod4Field;
            }
            set {
                if ((object.ReferenceEquals(this.Kod4Field, value) != true)) {
                    this.Kod4Field = value;
                    this.RaisePropertyChanged("Kod4");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=14)]
        public string Kod5 {
            get {
                return this.Kod5Field;
            }
            set {
                if ((object.ReferenceEquals(this.Kod5Field, value) != true)) {
                    this.Kod5Field = value;
                    this.RaisePropertyChanged("Kod5");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=15)]
        public int Oncelik {
            get {
                return this.OncelikField;
            }
            set {
                if ((this.OncelikField.Equals(value) != true)) {
                    this.OncelikField = value;
                    this.RaisePropertyChanged("Oncelik");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=16)]
        public string FiyatGrubu {
            get {
                return this.FiyatGrubuField;
            }
            set {
                if ((object.ReferenceEquals(this.FiyatGrubuField, value) != true)) {
                    this.FiyatGrubuField = value;
                    this.RaisePropertyChanged("FiyatGrubu");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=17)]
        public string BasTarihStr {
            get {
                return this.BasTarihStrField;
            }
            set {
                if ((object.ReferenceEquals(this.BasTarihStrField, value) != true)) {
                    this.BasTarihStrField = value;
                    this.RaisePropertyChanged("BasTarihStr");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=18)]
        public string BitTarihStr {
            get {
                return this.BitTarihStrField;
            }
            set {
                if ((object.ReferenceEquals(this.BitTarihStrField, value) != true)) {
                    this.BitTarihStrField = value;
                    this.RaisePropertyChanged("BitTarihStr");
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
}
