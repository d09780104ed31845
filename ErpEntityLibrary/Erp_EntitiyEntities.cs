/*
 * Builds the Entity Framework 6 context over SQL Server for this library's entity classes. The
 * constructor reads the named connection string from the config file and strips an entity-form
 * wrapper when there is one. It then hands the resulting SqlConnection to DbContext, which owns
 * it. OnModelCreating runs once for the context type and sets table naming, decimal precision and
 * date column types for every mapped class. The DbSet properties decide which classes enter the
 * model at all.
 */
using System;
using System.Configuration;
using System.Data.Entity;
using System.Data.Entity.Core.EntityClient;
using System.Data.Entity.ModelConfiguration.Conventions;
using System.Data.SqlClient;

namespace ErpEntityLibrary
{
    /// <summary>
    /// The ERP database of the till and the payment helper. The connection string of the same
    /// name in each program's App.config points it at the server; the tables are created from
    /// this model on first use.
    /// </summary>
    public partial class Erp_EntitiyEntities : DbContext
    {
        /// <summary>
        /// This is the key of the connectionStrings entry. Renaming it means every program's config
        /// must rename its entry too, or construction throws InvalidOperationException.
        /// </summary>
        private const string BaglantiAdi = "Erp_EntitiyEntities";

        /// <summary>
        /// Passing true makes the context own the connection, so disposing the context disposes the
        /// SqlConnection. Callers should wrap each context in using. The connection is built before
        /// DbContext's constructor body runs, so a missing entry fails here before any model work.
        /// </summary>
        public Erp_EntitiyEntities()
            : base(BaglantiOlustur(), true)
        {
        }

        /// <summary>
        /// The programs keep the entry in the entity form (metadata=res://*/ErpEntityModel...;
        /// provider connection string="..."), as their settings screen writes it. The model is
        /// this library's classes, so only the SQL Server connection inside it is used; a plain
        /// SQL Server entry is used as it is.
        /// </summary>
        private static SqlConnection BaglantiOlustur()
        {
            // The ConnectionStrings indexer returns null for an unknown name rather than throwing,
            // which is why the null test follows. A blank entry is treated like a missing one, so
            // it fails here instead of at the first query.
            ConnectionStringSettings ayar = ConfigurationManager.ConnectionStrings[BaglantiAdi];
            if (ayar == null || string.IsNullOrWhiteSpace(ayar.ConnectionString))
                throw new InvalidOperationException("No connection string named '" + BaglantiAdi + "' could be found in the application config file.");

            string baglanti = ayar.ConnectionString;
            if (baglanti.IndexOf("metadata=", StringComparison.OrdinalIgnoreCase) >= 0)
                baglanti = new EntityConnectionStringBuilder(baglanti).ProviderConnectionString;
            // The connection is returned unopened. EF opens it for each query or SaveChanges and
            // closes it again, unless the caller opened it first.
            return new SqlConnection(baglanti);
        }

        /// <summary>
        /// EF6 builds the model once per context type and caches it, so this runs on first use
        /// only. Every mapped class, including ones added later, gets these rules;
        /// Properties&lt;T&gt; also covers the nullable forms.
        /// </summary>
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Table names are the set names, as the code's own SQL writes them.
            modelBuilder.Conventions.Remove<PluralizingTableNameConvention>();
            // Prices, quantities and exchange rates keep five decimals, as the code's own bulk
            // tables declare them (DECIMAL(18,5)).
            modelBuilder.Properties<decimal>().Configure(c => c.HasPrecision(18, 5));
            // A date the code leaves unset (DateTime.MinValue) must still fit the column.
            modelBuilder.Properties<DateTime>().Configure(c => c.HasColumnType("datetime2"));
        }

        /// <summary>
        /// Each set brings its class into the model. A class reached by no set and by no navigation
        /// property of a mapped class gets no table. Set names need not match class names: Cariler
        /// holds Cari rows.
        /// </summary>
        public virtual DbSet<Belgeler> Belgeler { get; set; }
        public virtual DbSet<RestaurantAdisyonDetay> RestaurantAdisyonDetay { get; set; }
        public virtual DbSet<RestaurantAdisyonlar> RestaurantAdisyonlar { get; set; }
        public virtual DbSet<CariHareketleri> CariHareketleri { get; set; }
        public virtual DbSet<BelgeDetaylari> BelgeDetaylari { get; set; }
        public virtual DbSet<Malzeme> Malzemeler { get; set; }
        public virtual DbSet<Cari> Cariler { get; set; }
        public virtual DbSet<RestaurantRezervasyonlari> RestaurantRezervasyonlari { get; set; }
        public virtual DbSet<Kullanicilar> Kullanicilar { get; set; }
        public virtual DbSet<CariHareketFisleri> CariHareketFisleri { get; set; }
        public virtual DbSet<RestaurantOdemeGorevleri> RestaurantOdemeGorevleri { get; set; }
        /// <summary>
        /// The set is named KasaFisleri and the class KasaFisi. LINQ uses the set name, while the
        /// table name comes from the class's [Table] attribute.
        /// </summary>
        public virtual DbSet<KasaFisi> KasaFisleri { get; set; }
        public virtual DbSet<BankaHareketleri> BankaHareketleri { get; set; }
        public virtual DbSet<RestaurantOdemeTipleri> RestaurantOdemeTipleri { get; set; }
        public virtual DbSet<RestaurantMasalar> RestaurantMasalar { get; set; }
        public virtual DbSet<BelgeParcaliTahsilatlari> BelgeParcaliTahsilatlari { get; set; }
        public virtual DbSet<MalzemeBarkodlari> MalzemeBarkodlari { get; set; }
        public virtual DbSet<MalzemeFisleri> MalzemeFisleri { get; set; }
        public virtual DbSet<PerakendeOdemeTipleri> PerakendeOdemeTipleri { get; set; }
        public virtual DbSet<CariDokumanBelge> CariDokumanBelge { get; set; }
        public virtual DbSet<MalzemeAmbarlari> MalzemeAmbarlari { get; set; }
        public virtual DbSet<RestaurantRezervasyonBildirimleri> RestaurantRezervasyonBildirimleri { get; set; }
        public virtual DbSet<YazarKasaPoslar> YazarKasaPoslar { get; set; }
        public virtual DbSet<VisaPoslar> VisaPoslar { get; set; }
        public virtual DbSet<RestaurantParametreleri> RestaurantParametreleri { get; set; }
        public virtual DbSet<CariSube> CariSube { get; set; }
        public virtual DbSet<KullaniciRehberGorunum> KullaniciRehberGorunum { get; set; }
        public virtual DbSet<RestaurantRezervasyonCakismalari> RestaurantRezervasyonCakismalari { get; set; }
        public virtual DbSet<RestaurantRezervasyonGorevleri> RestaurantRezervasyonGorevleri { get; set; }
        public virtual DbSet<NumaraSablonu> NumaraSablonu { get; set; }
        public virtual DbSet<Plasiyer> Plasiyer { get; set; }
        public virtual DbSet<YemekCekleri> YemekCekleri { get; set; }
        public virtual DbSet<CariHesapGaleriResimleri> CariHesapGaleriResimleri { get; set; }
        public virtual DbSet<EAdisyon> EAdisyon { get; set; }
        public virtual DbSet<RestaurantRezervasyonTeyitleri> RestaurantRezervasyonTeyitleri { get; set; }
        public virtual DbSet<RestaurantRezervasyonMusterileri> RestaurantRezervasyonMusterileri { get; set; }
        public virtual DbSet<RestaurantPaketMusterileri> RestaurantPaketMusterileri { get; set; }
        public virtual DbSet<RestaurantYazdirmalari> RestaurantYazdirmalari { get; set; }
        public virtual DbSet<MarketHizliSatisButonlari> MarketHizliSatisButonlari { get; set; }
        public virtual DbSet<PerakendeParametre> PerakendeParametre { get; set; }
        public virtual DbSet<KasaKarti> KasaKartlari { get; set; }
        public virtual DbSet<Sirketler> Sirketler { get; set; }
        public virtual DbSet<ReportsLayout> ReportsLayout { get; set; }
        public virtual DbSet<RestaurantRezervasyonDurumGecmisi> RestaurantRezervasyonDurumGecmisi { get; set; }
        public virtual DbSet<Fiyatlar> Fiyatlar { get; set; }
        public virtual DbSet<CariBankaHesaplari> CariBankaHesaplari { get; set; }
        public virtual DbSet<DovizKurlari> DovizKurlari { get; set; }
        public virtual DbSet<Siparisler> Siparisler { get; set; }
        public virtual DbSet<MalzemeAltKategoriler> MalzemeAltKategoriler { get; set; }
        public virtual DbSet<Senetler> Senetler { get; set; }
        public virtual DbSet<Cekler> Cekler { get; set; }
        public virtual DbSet<YazarKasaPos> YazarKasaPos { get; set; }
        public virtual DbSet<MalzemeResimleri> MalzemeResimleri { get; set; }
        public virtual DbSet<CariResimleri> CariResimleri { get; set; }
        public virtual DbSet<KullaniciDizaynOndegerleri> KullaniciDizaynOndegerleri { get; set; }
        public virtual DbSet<MalzemeGruplari> MalzemeGruplari { get; set; }
        public virtual DbSet<MalzemeKategorileri> MalzemeKategorileri { get; set; }
        public virtual DbSet<YemekCekTurleri> YemekCekTurleri { get; set; }
        public virtual DbSet<RestaurantYazicilar> RestaurantYazicilar { get; set; }
        public virtual DbSet<OdemeTipleri> OdemeTipleri { get; set; }
        public virtual DbSet<Dovizturleri> Dovizturleri { get; set; }
        public virtual DbSet<Ulkeler> Ulkeler { get; set; }
        public virtual DbSet<OzelRehber> OzelRehber { get; set; }
        public virtual DbSet<MuhasebeHesapPlani> MuhasebeHesapPlani { get; set; }
        public virtual DbSet<Sehirler> Sehirler { get; set; }
        public virtual DbSet<Bankalar> Bankalar { get; set; }
        public virtual DbSet<SevkiyatTurleri> SevkiyatTurleri { get; set; }
        /// <summary>
        /// These two classes carry StringLength attributes, so their limited columns become
        /// nvarchar(100) or nvarchar(50). Strings without one become nvarchar(max).
        /// </summary>
        public virtual DbSet<InposOrderHookState> InposOrderHookState { get; set; }
        public virtual DbSet<InposOrderHookEvents> InposOrderHookEvents { get; set; }
        public virtual DbSet<MalzemeAmbarParametreleri> MalzemeAmbarParametreleri { get; set; }
    }
}
