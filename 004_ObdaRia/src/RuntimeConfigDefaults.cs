/*
 * Supplies application settings for a .NET Framework executable, with built-in fallback values,
 * and keeps its executable config file filled in. EnsureExecutableConfigFile writes a full
 * template when the config file does not exist. Otherwise it adds any appSettings keys, the entity
 * connection string and the assembly binding redirects that are absent, and it leaves values
 * already in the file unchanged. The typed readers GetString, GetInt, GetDecimal and GetBool read
 * ConfigurationManager.AppSettings first, then the Defaults table, then the caller's value, so a
 * blank or unreadable setting still yields a result. GetMissingCriticalKeys and
 * ConfigFileWasGenerated let callers inspect the outcome after the ensure step.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace ObdaRia
{
    /// <summary>
    /// All state is static, so the generated flag and the lookup tables are shared by the whole
    /// process.
    /// </summary>
    internal static class RuntimeConfigDefaults
    {
        /// <summary>
        /// Keys compare case-insensitively, so "sqladi" and "SqlAdi" find the same entry. GetString
        /// falls back to these values when the config value is missing or blank.
        /// MergeMissingDefaults writes into the file each entry it lacks. Values are kept as
        /// strings and parsed by the typed getters. OdemeEksikDuyarliligi uses a comma decimal
        /// separator, which GetDecimal reads through the Turkish culture.
        /// </summary>
        private static readonly Dictionary<string, string> Defaults =
            new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            {
                ["SirketNo"] = "123",
                ["BolumNo"] = "0",
                ["AmbarKodu"] = "0",
                ["OdemeAmbarKodu"] = "",
                ["SatisModu"] = "1",
                ["IadeAktif"] = "0",
                ["Ekran2Aktif"] = "0",
                ["OnTanimliCari"] = "120-001",
                ["OnTanimliTLKasa"] = "100",
                ["OnTanimliTLPos"] = "001",
                ["FiyatDegisimYetki"] = "0",
                ["VeresiyeYetkisi"] = "0",
                ["TartiliUrunBaslangicBarkodu"] = "270",
                ["PerakendeOffLineAktif"] = "1",
                ["HerSatisdaKartOkumaTipi"] = "3",
                ["MaxIndirimOrani"] = "0",
                ["YuksekIndirimMerkezKoduAktif"] = "1",
                ["FarkliCariSatisUyariAktif"] = "1",
                ["FarkliCariSatisKartZorunlu"] = "0",
                ["LoginTipi"] = "1",
                ["YuvarlamaTipi"] = "0",
                ["OdemeEksikDuyarliligi"] = "0,01",
                ["OnTanimliDovizTipi"] = "3",
                ["SqlAdi"] = "localhost",
                ["SqlDatabase"] = "Erp_Entitiy",
                ["SqlUser"] = "sa",
                ["SqlUserPass"] = "YOUR_PASSWORD",
                ["SqlDatabaseSistem"] = "Erp_Entitiy",
                ["OdemeServisiTuru"] = "0",
                ["InposOdemeAlAktif"] = "0",
                ["InposM530OdemeAlAktif"] = "0",
                ["InposGmp3UygulamaNo"] = "00000",
                ["HuginOdemeAlAktif"] = "0",
                ["InposHealthBotAktif"] = "1",
                ["RestaurantPaketOdemeAktif"] = "0",
                ["InposAcikAdisyonServisiAktif"] = "1",
                ["InposWebhookApiBaseUrl"] = "",
                ["InposWebhookUsername"] = "",
                ["InposWebhookPassword"] = "",
                ["InposWebhookIntegratorAppId"] = "",
                ["InposWebhookTaxPayerNo"] = "",
                ["InposWebhookTaxPayerTitle"] = "",
                ["InposAcikAdisyonServisiSaniye"] = "2",
                ["InposHookSyncIntervalMilliseconds"] = "2000",
                ["InposPosScreenOpenSyncAktif"] = "0",
                ["InposOpenRepushRemoteCheckDelaySeconds"] = "5",
                ["RestaurantAktif"] = "1",
                ["RestaurantKategoriTuru"] = "2",
                ["RestaurantYazdirmaServisiAktif"] = "1",
                ["RestaurantKisiVeGarsonSecimiAktif"] = "1",
                ["HerMasadaGarsonSecilsin"] = "1",
                ["YazarKasaPosAktif"] = "0",
                ["YazarKasaPosKoduOndeger"] = "1",
                ["YazarKasaPosTuruSchemaVersion"] = "2",
                ["MerkezeOtoGonderSuresi"] = "0",
                ["MerkezeGonderimGeriGun"] = "7",
                ["ParaCekmeceYaziciAdi"] = "XP-80C",
                ["SadeceFiyatGor"] = "0",
                ["RestaurantAltToplamlarGoster"] = "0",
                ["AdisyonMenuTamEkran"] = "0",
                ["RestaurantMutfagaYazdirSonraMasalaraDon"] = "1",
                ["RestaurantMasalaraDonunceGarsonCikisi"] = "0",
                ["RestaurantOtoLogoutAktif"] = "0",
                ["RestaurantOtoLogoutSuresi"] = "60",
                ["HizliSatisOtoKartLogoutAktif"] = "0",
                ["HizliSatisOtoKartLogoutSuresi"] = "60",
                ["BilgiAlFiyatTamMutabakatAktif"] = "1",
                ["BilgiAlMalzemeResimleriAktif"] = "1",
                ["TahsilatParaUstuMaxBirim"] = "2"
            };

        /// <summary>
        /// Added under the name Erp_EntitiyEntities by MergeMissingDefaults when an existing config
        /// file has no such entry. It matches the connection string inside DefaultConfigTemplate,
        /// so editing one means editing the other.
        /// </summary>
        private const string DefaultEntityConnectionString =
            "metadata=res://*/ErpEntityModel.csdl|res://*/ErpEntityModel.ssdl|res://*/ErpEntityModel.msl;provider=System.Data.SqlClient;provider connection string=\"Data Source=localhost;Initial Catalog=Erp_Entitiy;Persist Security Info=True;User ID=sa;Password=YOUR_PASSWORD;MultipleActiveResultSets=True;App=EntityFramework\"";

        /// <summary>
        /// Written verbatim only when no config file exists yet. Its appSettings and binding
        /// redirects are a separate copy from Defaults and RequiredRuntimeBindings. A file created
        /// from it is not passed through the merge step in that same call.
        /// </summary>
        private const string DefaultConfigTemplate =
@"<?xml version=""1.0"" encoding=""utf-8""?>
<configuration>
  <configSections>
    <section name=""entityFramework"" type=""System.Data.Entity.Internal.ConfigFile.EntityFrameworkSection, EntityFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089"" requirePermission=""false"" />
  </configSections>
  <connectionStrings>
    <add name=""Erp_EntitiyEntities"" connectionString=""metadata=res://*/ErpEntityModel.csdl|res://*/ErpEntityModel.ssdl|res://*/ErpEntityModel.msl;provider=System.Data.SqlClient;provider connection string=&quot;Data Source=localhost;Initial Catalog=Erp_Entitiy;Persist Security Info=True;User ID=sa;Password=YOUR_PASSWORD;MultipleActiveResultSets=True;App=EntityFramework&quot;"" providerName=""System.Data.EntityClient"" />
  </connectionStrings>
  <startup>
    <supportedRuntime version=""v4.0"" sku="".NETFramework,Version=v4.8"" />
  </startup>
  <runtime>
    <assemblyBinding xmlns=""urn:schemas-microsoft-com:asm.v1"">
      <dependentAssembly>
        <assemblyIdentity name=""System.Resources.Extensions"" publicKeyToken=""cc7b13ffcd2ddd51"" culture=""neutral"" />
        <bindingRedirect oldVersion=""0.0.0.0-8.0.0.0"" newVersion=""8.0.0.0"" />
      </dependentAssembly>
      <dependentAssembly>
        <assemblyIdentity name=""System.Runtime.CompilerServices.Unsafe"" publicKeyToken=""b03f5f7f11d50a3a"" culture=""neutral"" />
        <bindingRedirect oldVersion=""0.0.0.0-6.0.3.0"" newVersion=""6.0.3.0"" />
      </dependentAssembly>
      <dependentAssembly>
        <assemblyIdentity name=""System.Memory"" publicKeyToken=""cc7b13ffcd2ddd51"" culture=""neutral"" />
        <bindingRedirect oldVersion=""0.0.0.0-4.0.5.0"" newVersion=""4.0.5.0"" />
      </dependentAssembly>
      <dependentAssembly>
        <assemblyIdentity name=""System.Buffers"" publicKeyToken=""cc7b13ffcd2ddd51"" culture=""neutral"" />
        <bindingRedirect oldVersion=""0.0.0.0-4.0.5.0"" newVersion=""4.0.5.0"" />
      </dependentAssembly>
      <dependentAssembly>
        <assemblyIdentity name=""System.Numerics.Vectors"" publicKeyToken=""b03f5f7f11d50a3a"" culture=""neutral"" />
        <bindingRedirect oldVersion=""0.0.0.0-4.1.6.0"" newVersion=""4.1.6.0"" />
      </dependentAssembly>
    </assemblyBinding>
  </runtime>
  <entityFramework>
    <providers>
      <provider invariantName=""System.Data.SqlClient"" type=""System.Data.Entity.SqlServer.SqlProviderServices, EntityFramework.SqlServer"" />
    </providers>
  </entityFramework>
  <appSettings>
    <add key=""SirketNo"" value=""123"" />
    <add key=""BolumNo"" value=""0"" />
    <add key=""AmbarKodu"" value=""0"" />
    <add key=""OdemeAmbarKodu"" value="""" />
    <add key=""SatisModu"" value=""1"" />
    <add key=""IadeAktif"" value=""0"" />
    <add key=""Ekran2Aktif"" value=""0"" />
    <add key=""OnTanimliCari"" value=""120-001"" />
    <add key=""OnTanimliTLKasa"" value=""100"" />
    <add key=""OnTanimliTLPos"" value=""001"" />
    <add key=""FiyatDegisimYetki"" value=""0"" />
    <add key=""VeresiyeYetkisi"" value=""0"" />
    <add key=""TartiliUrunBaslangicBarkodu"" value=""270"" />
    <add key=""PerakendeOffLineAktif"" value=""1"" />
    <add key=""HerSatisdaKartOkumaTipi"" value=""3"" />
    <add key=""MaxIndirimOrani"" value=""0"" />
    <add key=""YuksekIndirimMerkezKoduAktif"" value=""1"" />
    <add key=""FarkliCariSatisUyariAktif"" value=""1"" />
    <add key=""FarkliCariSatisKartZorunlu"" value=""0"" />
    <add key=""LoginTipi"" value=""1"" />
    <add key=""YuvarlamaTipi"" value=""0"" />
    <add key=""OdemeEksikDuyarliligi"" value=""0,01"" />
    <add key=""OnTanimliDovizTipi"" value=""3"" />
    <add key=""SqlAdi"" value=""localhost"" />
    <add key=""SqlDatabase"" value=""Erp_Entitiy"" />
    <add key=""SqlUser"" value=""sa"" />
    <add key=""SqlUserPass"" value=""YOUR_PASSWORD"" />
    <add key=""SqlDatabaseSistem"" value=""Erp_Entitiy"" />
    <add key=""OdemeServisiTuru"" value=""0"" />
    <add key=""InposOdemeAlAktif"" value=""0"" />
    <add key=""InposM530OdemeAlAktif"" value=""0"" />
    <add key=""InposGmp3UygulamaNo"" value=""00000"" />
    <add key=""HuginOdemeAlAktif"" value=""0"" />
    <add key=""InposHealthBotAktif"" value=""1"" />
    <add key=""RestaurantPaketOdemeAktif"" value=""0"" />
    <add key=""InposAcikAdisyonServisiAktif"" value=""1"" />
    <add key=""InposWebhookApiBaseUrl"" value="""" />
    <add key=""InposWebhookUsername"" value="""" />
    <add key=""InposWebhookPassword"" value="""" />
    <add key=""InposWebhookIntegratorAppId"" value="""" />
    <add key=""InposWebhookTaxPayerNo"" value="""" />
    <add key=""InposWebhookTaxPayerTitle"" value="""" />
    <add key=""RestaurantAktif"" value=""1"" />
    <add key=""RestaurantKategoriTuru"" value=""2"" />
    <add key=""RestaurantYazdirmaServisiAktif"" value=""1"" />
    <add key=""RestaurantKisiVeGarsonSecimiAktif"" value=""1"" />
    <add key=""HerMasadaGarsonSecilsin"" value=""1"" />
    <add key=""YazarKasaPosAktif"" value=""0"" />
    <add key=""YazarKasaPosKoduOndeger"" value=""1"" />
    <add key=""YazarKasaPosTuruSchemaVersion"" value=""2"" />
    <add key=""MerkezeOtoGonderSuresi"" value=""0"" />
    <add key=""MerkezeGonderimGeriGun"" value=""7"" />
    <add key=""ParaCekmeceYaziciAdi"" value=""XP-80C"" />
    <add key=""SadeceFiyatGor"" value=""0"" />
    <add key=""RestaurantAltToplamlarGoster"" value=""0"" />
    <add key=""AdisyonMenuTamEkran"" value=""0"" />
    <add key=""RestaurantMutfagaYazdirSonraMasalaraDon"" value=""1"" />
    <add key=""RestaurantMasalaraDonunceGarsonCikisi"" value=""0"" />
    <add key=""RestaurantOtoLogoutAktif"" value=""0"" />
    <add key=""RestaurantOtoLogoutSuresi"" value=""60"" />
    <add key=""HizliSatisOtoKartLogoutAktif"" value=""0"" />
    <add key=""HizliSatisOtoKartLogoutSuresi"" value=""60"" />
    <add key=""BilgiAlFiyatTamMutabakatAktif"" value=""1"" />
    <add key=""BilgiAlMalzemeResimleriAktif"" value=""1"" />
    <add key=""TahsilatParaUstuMaxBirim"" value=""2"" />
  </appSettings>
  <system.serviceModel>
    <bindings>
      <basicHttpBinding>
        <binding name=""RetailServiceSoap"" maxReceivedMessageSize=""104857600"" />
      </basicHttpBinding>
    </bindings>
    <client>
      <endpoint address=""http://localhost:12255/RetailService.asmx""
                binding=""basicHttpBinding""
                bindingConfiguration=""RetailServiceSoap""
                contract=""IxdeRoRetailService.RetailServiceSoap""
                name=""RetailServiceSoap"" />
    </client>
  </system.serviceModel>
</configuration>";

        /// <summary>
        /// Set only when EnsureExecutableConfigFile creates the file in this process, and never
        /// reset afterwards.
        /// </summary>
        private static bool _configFileWasGenerated;

        /// <summary>
        /// Each tuple becomes one dependentAssembly element in MergeMissingRuntimeBindings. Entries
        /// match by assembly name only, so an existing entry with a different token or version
        /// range is left as it is.
        /// </summary>
        private static readonly (string Name, string PublicKeyToken, string OldVersion, string NewVersion)[]
            RequiredRuntimeBindings =
            {
                ("System.Resources.Extensions", "cc7b13ffcd2ddd51", "0.0.0.0-8.0.0.0", "8.0.0.0"),
                ("System.Runtime.CompilerServices.Unsafe", "b03f5f7f11d50a3a", "0.0.0.0-6.0.3.0", "6.0.3.0"),
                ("System.Memory", "cc7b13ffcd2ddd51", "0.0.0.0-4.0.5.0", "4.0.5.0"),
                ("System.Buffers", "cc7b13ffcd2ddd51", "0.0.0.0-4.0.5.0", "4.0.5.0"),
                ("System.Numerics.Vectors", "b03f5f7f11d50a3a", "0.0.0.0-4.1.6.0", "4.1.6.0"),
                ("Newtonsoft.Json", "30ad4fe6b2a6aeed", "0.0.0.0-13.0.0.0", "13.0.0.0")
            };

        /// <summary>
        /// Any exception from the file or configuration work is swallowed, so the caller carries on
        /// either way. If the merge fails, reads still get values from the in-memory Defaults
        /// through GetString.
        /// </summary>
        internal static void EnsureExecutableConfigFile()
        {
            try
            {
                // Empty when the application domain has no configuration file, and in that case
                // nothing is created or merged.
                string configPath = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;
                if (string.IsNullOrWhiteSpace(configPath))
                    return;

                if (!File.Exists(configPath))
                {
                    // Creates the folder if it is missing; this has no effect when the folder
                    // already exists.
                    Directory.CreateDirectory(Path.GetDirectoryName(configPath));
                    File.WriteAllText(configPath, DefaultConfigTemplate);
                    _configFileWasGenerated = true;
                    // Returns without merging, because the template already holds the settings,
                    // connection string and redirects it defines.
                    return;
                }

                // For an existing file, only absent entries are added; values already present are
                // never replaced.
                MergeMissingDefaults(configPath);
            }
            catch
            {
            }
        }

        /// <summary>
        /// True only when this process created the config file from the template.
        /// </summary>
        internal static bool ConfigFileWasGenerated => _configFileWasGenerated;

        /// <summary>
        /// Reads ConfigurationManager directly instead of GetString, so a value in Defaults cannot
        /// hide a blank key. Blank or whitespace values count as missing, and so does any exception
        /// while reading. For example, a file with SqlUserPass set to "" and the other keys filled
        /// yields ["SqlUserPass"]. An empty array means every listed key has a value.
        /// </summary>
        internal static string[] GetMissingCriticalKeys()
        {
            string[] keys = new string[]
            {
                "SirketNo",
                "SqlAdi",
                "SqlDatabase",
                "SqlUser",
                "SqlUserPass",
                "SqlDatabaseSistem"
            };

            var missing = new System.Collections.Generic.List<string>();
            foreach (string key in keys)
            {
                try
                {
                    string value = ConfigurationManager.AppSettings[key];
                    if (string.IsNullOrWhiteSpace(value))
                        missing.Add(key);
                }
                catch
                {
                    missing.Add(key);
                }
            }

            return missing.ToArray();
        }

        /// <summary>
        /// Looks in three places in order: a non-blank configured value, then Defaults, then
        /// fallback. So fallback is only reached for keys that Defaults does not contain. For
        /// example, "SirketNo" missing from the file returns "123" whatever fallback is passed,
        /// while a key unknown to both sources returns fallback. Configuration read errors are
        /// swallowed and handled like a missing value.
        /// </summary>
        internal static string GetString(string key, string fallback = "") 
        {
            try
            {
                string value = ConfigurationManager.AppSettings[key];
                if (!string.IsNullOrWhiteSpace(value))
                    return value;
            }
            catch
            {
            }

            string defaultValue;
            if (Defaults.TryGetValue(key, out defaultValue))
                return defaultValue;

            return fallback;
        }

        internal static int GetInt(string key, int fallback)
        {
            // The fallback is turned into an invariant string so that, when neither source has the
            // key, the parse below returns it unchanged. For example,
            // GetInt("MerkezeGonderimGeriGun", 3) with no config entry parses "7" from Defaults
            // and returns 7, not 3.
            string value = GetString(key, fallback.ToString(CultureInfo.InvariantCulture));
            int result;
            // The invariant parse is tried first. The second parse uses the current culture for
            // numbers that only it accepts. Text such as "abc" fails both parses and returns
            // fallback.
            if (int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out result))
                return result;
            if (int.TryParse(value, out result))
                return result;
            return fallback;
        }

        internal static decimal GetDecimal(string key, decimal fallback)
        {
            // The fallback is passed as an invariant string, as in GetInt, and is parsed back by
            // the second TryParse below.
            string value = GetString(key, fallback.ToString(CultureInfo.InvariantCulture));
            decimal result;
            // The Turkish culture uses a comma as the decimal separator, so the default "0,01"
            // becomes 0.01 here. Group separators are not allowed, so "1.000" fails this parse.
            // The invariant parse then reads it as 1, not 1000.
            if (decimal.TryParse(value, NumberStyles.Any & ~NumberStyles.AllowThousands, new CultureInfo("tr-TR"), out result))
                return result;
            // The invariant parse catches values such as "0.5", which the Turkish parse rejects
            // because it does not allow group separators. It also parses the invariant-formatted
            // fallback string.
            if (decimal.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture, out result))
                return result;
            // Reached only when neither culture can parse the text, for example "abc".
            return fallback;
        }

        internal static bool GetBool(string key, bool fallback)
        {
            // The fallback is turned into "1" or "0", so a key with no config value and no
            // Defaults entry resolves to it.
            string value = GetString(key, fallback ? "1" : "0");
            // Only "1", "0", "true" and "false" are recognised, ignoring case. Anything else, such
            // as "yes" or "2", returns fallback instead of false.
            if (string.Equals(value, "1", StringComparison.OrdinalIgnoreCase) ||
                string.Equals(value, "true", StringComparison.OrdinalIgnoreCase))
                return true;
            if (string.Equals(value, "0", StringComparison.OrdinalIgnoreCase) ||
                string.Equals(value, "false", StringComparison.OrdinalIgnoreCase))
                return false;
            return fallback;
        }

        /// <summary>
        /// Opens the file as an editable Configuration object, because
        /// ConfigurationManager.AppSettings can only be read. The connection string is checked in
        /// the same pass, and the file is saved once at the end if anything was added.
        /// </summary>
        private static void MergeMissingDefaults(string configPath)
        {
            Configuration configuration = ConfigurationManager.OpenMappedExeConfiguration(
                new ExeConfigurationFileMap { ExeConfigFilename = configPath },
                ConfigurationUserLevel.None);

            bool changed = false;

            foreach (var pair in Defaults)
            {
                // A key that exists with an empty value counts as present and stays empty in the
                // file. GetString still substitutes the default when the value is read.
                if (configuration.AppSettings.Settings[pair.Key] == null)
                {
                    configuration.AppSettings.Settings.Add(pair.Key, pair.Value);
                    changed = true;
                }
            }

            if (configuration.ConnectionStrings.ConnectionStrings["Erp_EntitiyEntities"] == null)
            {
                configuration.ConnectionStrings.ConnectionStrings.Add(
                    new ConnectionStringSettings(
                        "Erp_EntitiyEntities",
                        DefaultEntityConnectionString,
                        "System.Data.EntityClient"));
                changed = true;
            }

            // Saving with Modified writes only the changed sections. The two RefreshSection calls
            // make later ConfigurationManager reads in this process see the added values without a
            // restart. Binding redirects are merged only in this branch, and only after Save, so
            // the XML they load already holds the saved settings. A file that already has every
            // key and the connection string is not checked for redirects.
            if (changed)
            {
                configuration.Save(ConfigurationSaveMode.Modified);
                ConfigurationManager.RefreshSection("appSettings");
                ConfigurationManager.RefreshSection("connectionStrings");
                MergeMissingRuntimeBindings(configPath);
            }
        }

        /// <summary>
        /// Edits the runtime section as raw XML with LINQ to XML. Whitespace is kept so the
        /// existing layout survives the save. If the file has no configuration root element,
        /// nothing is changed.
        /// </summary>
        private static void MergeMissingRuntimeBindings(string configPath)
        {
            XDocument config = XDocument.Load(configPath, LoadOptions.PreserveWhitespace);
            XElement root = config.Element("configuration");
            if (root == null)
                return;

            // assemblyBinding and its children live in this namespace, while runtime itself has
            // none. Lookups without the namespace would find nothing and would add duplicates.
            XNamespace asmNs = "urn:schemas-microsoft-com:asm.v1";
            XElement runtime = root.Element("runtime");
            if (runtime == null)
            {
                runtime = new XElement("runtime");
                root.Add(runtime);
            }

            // Only the first assemblyBinding element is checked and extended. Redirects in any
            // further assemblyBinding block are not seen.
            XElement bindings = runtime.Element(asmNs + "assemblyBinding");
            if (bindings == null)
            {
                bindings = new XElement(asmNs + "assemblyBinding");
                runtime.Add(bindings);
            }

            bool changed = false;
            foreach (var binding in RequiredRuntimeBindings)
            {
                // Matches by assembly name, ignoring case, token and versions. A dependentAssembly
                // without an assemblyIdentity never counts as a match.
                bool exists = bindings.Elements(asmNs + "dependentAssembly").Any(x =>
                {
                    var identity = x.Element(asmNs + "assemblyIdentity");
                    return identity != null && string.Equals((string)identity.Attribute("name"), binding.Name, StringComparison.OrdinalIgnoreCase);
                });
                if (exists)
                    continue;

                // Each new element is given the namespace explicitly so it sits in the same
                // namespace as its assemblyBinding parent.
                bindings.Add(new XElement(asmNs + "dependentAssembly",
                    new XElement(asmNs + "assemblyIdentity",
                        new XAttribute("name", binding.Name),
                        new XAttribute("publicKeyToken", binding.PublicKeyToken),
                        new XAttribute("culture", "neutral")),
                    new XElement(asmNs + "bindingRedirect",
                        new XAttribute("oldVersion", binding.OldVersion),
                        new XAttribute("newVersion", binding.NewVersion))));
                changed = true;
            }

            // The file is written only when at least one redirect was added, so a complete file is
            // left untouched.
            if (changed)
                config.Save(configPath);
        }
    }
}
