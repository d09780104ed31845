namespace ObdaRia.IxdeRoRetailService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="IxdeRoRetailService.RetailServiceSoap")]
    public interface RetailServiceSoap {
        
        // CODEGEN: Generating message contract since the wrapper name (CarileriGetir) of message CarileriGetirRequest does not match the default value (CarileriGetir)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CarileriGetir", ReplyAction="*")]
        CarileriGetirResponse CarileriGetir(CarileriGetirRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (CarileriGetir) of message CarileriGetirRequest does not match the default value (CarileriGetir)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CarileriGetir", ReplyAction="*")]
        System.Threading.Tasks.Task<CarileriGetirResponse> CarileriGetirAsync(CarileriGetirRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (MalzemeleriGetir) of message MalzemeleriGetirRequest does not match the default value (MalzemeleriGetir)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/MalzemeleriGetir", ReplyAction="*")]
        MalzemeleriGetirResponse MalzemeleriGetir(MalzemeleriGetirRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (MalzemeleriGetir) of message MalzemeleriGetirRequest does not match the default value (MalzemeleriGetir)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/MalzemeleriGetir", ReplyAction="*")]
        System.Threading.Tasks.Task<MalzemeleriGetirResponse> MalzemeleriGetirAsync(MalzemeleriGetirRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (MalzemeleriGetirRestaurant) of message MalzemeleriGetirRestaurantRequest does not match the default value (MalzemeleriGetirRestaurant)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/MalzemeleriGetirRestaurant", ReplyAction="*")]
        MalzemeleriGetirRestaurantResponse MalzemeleriGetirRestaurant(MalzemeleriGetirRestaurantRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (MalzemeleriGetirRestaurant) of message MalzemeleriGetirRestaurantRequest does not match the default value (MalzemeleriGetirRestaurant)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/MalzemeleriGetirRestaurant", ReplyAction="*")]
        System.Threading.Tasks.Task<MalzemeleriGetirRestaurantResponse> MalzemeleriGetirRestaurantAsync(MalzemeleriGetirRestaurantRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (FiyatBilgiGetir) of message FiyatBilgiGetirRequest does not match the default value (FiyatBilgiGetir)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/FiyatBilgiGetir", ReplyAction="*")]
        FiyatBilgiGetirResponse FiyatBilgiGetir(FiyatBilgiGetirRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (FiyatBilgiGetir) of message FiyatBilgiGetirRequest does not match the default value (FiyatBilgiGetir)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/FiyatBilgiGetir", ReplyAction="*")]
        System.Threading.Tasks.Task<FiyatBilgiGetirResponse> FiyatBilgiGetirAsync(FiyatBilgiGetirRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (DovizKurBilgisiGetir) of message DovizKurBilgisiGetirRequest does not match the default value (DovizKurBilgisiGetir)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DovizKurBilgisiGetir", ReplyAction="*")]
        DovizKurBilgisiGetirResponse DovizKurBilgisiGetir(DovizKurBilgisiGetirRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (DovizKurBilgisiGetir) of message DovizKurBilgisiGetirRequest does not match the default value (DovizKurBilgisiGetir)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DovizKurBilgisiGetir", ReplyAction="*")]
        System.Threading.Tasks.Task<DovizKurBilgisiGetirResponse> DovizKurBilgisiGetirAsync(DovizKurBilgisiGetirRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (TemsilcileriGetir) of message TemsilcileriGetirRequest does not match the default value (TemsilcileriGetir)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/TemsilcileriGetir", ReplyAction="*")]
        TemsilcileriGetirResponse TemsilcileriGetir(TemsilcileriGetirRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (TemsilcileriGetir) of message TemsilcileriGetirRequest does not match the default value (TemsilcileriGetir)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/TemsilcileriGetir", ReplyAction="*")]
        System.Threading.Tasks.Task<TemsilcileriGetirResponse> TemsilcileriGetirAsync(TemsilcileriGetirRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (OdemeTipiGetir) of message OdemeTipiGetirRequest does not match the default value (OdemeTipiGetir)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/OdemeTipiGetir", ReplyAction="*")]
        OdemeTipiGetirResponse OdemeTipiGetir(OdemeTipiGetirRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (OdemeTipiGetir) of message OdemeTipiGetirRequest does not match the default value (OdemeTipiGetir)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/OdemeTipiGetir", ReplyAction="*")]
        System.Threading.Tasks.Task<OdemeTipiGetirResponse> OdemeTipiGetirAsync(OdemeTipiGetirRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (BarkodBilgiGetir) of message BarkodBilgiGetirRequest does not match the default value (BarkodBilgiGetir)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/BarkodBilgiGetir", ReplyAction="*")]
        BarkodBilgiGetirResponse BarkodBilgiGetir(BarkodBilgiGetirRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (BarkodBilgiGetir) of message BarkodBilgiGetirRequest does not match the default value (BarkodBilgiGetir)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/BarkodBilgiGetir", ReplyAction="*")]
        System.Threading.Tasks.Task<BarkodBilgiGetirResponse> BarkodBilgiGetirAsync(BarkodBilgiGetirRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (SatisKaydet) of message SatisKaydetRequest does not match the default value (SatisKaydet)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SatisKaydet", ReplyAction="*")]
        SatisKaydetResponse SatisKaydet(SatisKaydetRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (SatisKaydet) of message SatisKaydetRequest does not match the default value (SatisKaydet)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SatisKaydet", ReplyAction="*")]
        System.Threading.Tasks.Task<SatisKaydetResponse> SatisKaydetAsync(SatisKaydetRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (SatisKaydetV2) of message SatisKaydetV2Request does not match the default value (SatisKaydetV2)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SatisKaydetV2", ReplyAction="*")]
        SatisKaydetV2Response SatisKaydetV2(SatisKaydetV2Request request);
        
        // CODEGEN: Generating message contract since the wrapper name (SatisKaydetV2) of message SatisKaydetV2Request does not match the default value (SatisKaydetV2)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SatisKaydetV2", ReplyAction="*")]
        System.Threading.Tasks.Task<SatisKaydetV2Response> SatisKaydetV2Async(SatisKaydetV2Request request);
        
        // CODEGEN: Generating message contract since the wrapper name (SatisKaydetV3) of message SatisKaydetV3Request does not match the default value (SatisKaydetV3)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SatisKaydetV3", ReplyAction="*")]
        SatisKaydetV3Response SatisKaydetV3(SatisKaydetV3Request request);
        
        // CODEGEN: Generating message contract since the wrapper name (SatisKaydetV3) of message SatisKaydetV3Request does not match the default value (SatisKaydetV3)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SatisKaydetV3", ReplyAction="*")]
        System.Threading.Tasks.Task<SatisKaydetV3Response> SatisKaydetV3Async(SatisKaydetV3Request request);
        
        // CODEGEN: Generating message contract since the wrapper name (GunSonuBildirim) of message GunSonuBildirimRequest does not match the default value (GunSonuBildirim)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GunSonuBildirim", ReplyAction="*")]
        GunSonuBildirimResponse GunSonuBildirim(GunSonuBildirimRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (GunSonuBildirim) of message GunSonuBildirimRequest does not match the default value (GunSonuBildirim)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GunSonuBildirim", ReplyAction="*")]
        System.Threading.Tasks.Task<GunSonuBildirimResponse> GunSonuBildirimAsync(GunSonuBildirimRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (HelloWorld) of message HelloWorldRequest does not match the default value (HelloWorld)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/HelloWorld", ReplyAction="*")]
        HelloWorldResponse HelloWorld(HelloWorldRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (HelloWorld) of message HelloWorldRequest does not match the default value (HelloWorld)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/HelloWorld", ReplyAction="*")]
        System.Threading.Tasks.Task<HelloWorldResponse> HelloWorldAsync(HelloWorldRequest request);
    }
}
