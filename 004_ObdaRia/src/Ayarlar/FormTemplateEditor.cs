/*
 * Edits one HTML and CSS template pair kept in the first RestaurantParametreleri row. The public
 * field gelentur picks the pair: 1 for the Masa columns, 2 for the Menu columns. The caller must
 * set it before the form is shown, because the Load handler reads it to pick the title and fill
 * the two editors, and the save handler reads it again to write them back. Each handler opens its
 * own short-lived context, so no entity is kept between load and save.
 */
using ObdaRia.IxdeRoRetailService;
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace ObdaRia.Ayarlar
{
    public partial class FormTemplateEditor : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Template selector. With any value other than 1 or 2, load fills nothing and save writes
        /// no template column.
        /// </summary>
        public int gelentur;
        public FormTemplateEditor()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Writes the editors' plain text into the chosen columns, then closes the form. If a
        /// SaveChanges call throws, the exception leaves the handler and the form stays open.
        /// </summary>
        private void simpleButtonKaydet_Click(object sender, EventArgs e)
        {
            // Like Load, this takes the first row with no filter or ordering, so both handlers
            // assume the table holds a single settings row.
            using (ErpEntityLibrary.Erp_EntitiyEntities dbErp = new ErpEntityLibrary.Erp_EntitiyEntities())
            {
                // Kayıt veritabanında var mı diye bakıyoruz
                ErpEntityLibrary.RestaurantParametreleri settings = dbErp.RestaurantParametreleri.Select(r => r).FirstOrDefault();

                // Yoksa, yeni bir satır yaratıyoruz
                if (settings == null)
                {
                    // No row yet, so an empty one is inserted and saved at once. The assignments
                    // below then become an update to that tracked entity.
                    settings = new ErpEntityLibrary.RestaurantParametreleri();
                    dbErp.RestaurantParametreleri.Add(settings);
                    dbErp.SaveChanges();
                }

                // Assignments only change the tracked entity. Nothing reaches the database until
                // the SaveChanges below.
                if (gelentur == 1)
                {
                    try
                    {
                        settings.MasaHtml = richEditControlHtml.Text;
                        settings.MasaCss = richEditControlCss.Text;
                    }
                    catch { }
                }
                else if (gelentur == 2)
                {
                    try
                    {
                        settings.MenuHtml = richEditControlHtml.Text;
                        settings.MenuCss = richEditControlCss.Text;
                    }
                    catch { }
                }
                
                // Runs even when gelentur matched neither branch. It then persists only a newly
                // created row, if there was one.
                dbErp.SaveChanges();
                this.Close();
            }
        }

        private void FormTemplateEditor_Load(object sender, EventArgs e)
        {
            // Read-only pass whose context is disposed when the form finishes loading, before any
            // save.
            using (ErpEntityLibrary.Erp_EntitiyEntities dbErp = new ErpEntityLibrary.Erp_EntitiyEntities())
            {
                // May be null when no row exists. In that case the first property read below
                // throws, the empty catch swallows it, and the editors stay blank.
                ErpEntityLibrary.RestaurantParametreleri settings = dbErp.RestaurantParametreleri.Select(r => r).FirstOrDefault();
                if (gelentur == 1)
                {
                    this.Text = "Adisyon Masa Görünümü Düzenleme";
                    try
                    {
                        richEditControlHtml.Text = settings.MasaHtml;
                        richEditControlCss.Text = settings.MasaCss;
                    }
                    catch
                    {
                    }
                }
                else if (gelentur == 2)
                {
                    this.Text = "Ürün Menü Görünümü Düzenleme";
                    // With a null row, the exception comes before either default is applied, so
                    // both editors stay empty rather than showing the defaults.
                    try
                    {
                        // A null or empty stored value falls back to a built-in card layout. It is
                        // not saved unless the user presses the save button.
                        if (string.IsNullOrEmpty(settings.MenuHtml))
                        {
                            // Default card markup. The ${...} tokens such as ${Adi} and
                            // ${KdvliSatisFiyati:n2} are kept literally, and the class names must
                            // match the selectors in the default CSS below.
                            richEditControlHtml.Text = @"<div class=""dish-card"">
    <div class=""image-container"">
        <div class=""price-badge"">
            ${KdvliSatisFiyati:n2} ₺
        </div>
        
        <img src=""${ResimBase64}"" class=""product-image"" alt=""${Adi}"" onerror=""this.style.display='none'; this.nextElementSibling.style.display='flex';"" onload=""this.style.display='block'; if(this.nextElementSibling) this.nextElementSibling.style.display='none';"" />
        <div class=""placeholder-icon"">🍽</div>
    </div>

    <div class=""dish-info"">
        <div class=""dish-header"">
            <div class=""dish-name"">${Adi}</div>
            
            <div class=""dish-category"">${Kodu}</div>
            
            <div class=""dish-subtitle"">${Adi2}</div>
        </div>
        
        <div class=""action-container"">
            <div class=""add-btn"">SEPETE EKLE</div>
        </div>
    </div>
</div>";
                        }
                        else
                        {
                            richEditControlHtml.Text = settings.MenuHtml;
                        }

                        // The CSS falls back on its own, so a stored HTML can be shown with the
                        // default CSS, or the other way round.
                        if (string.IsNullOrEmpty(settings.MenuCss))
                        {
                            // Styles for the default markup's classes. The image starts hidden,
                            // and the markup's onload and onerror handlers toggle between it and
                            // the placeholder icon.
                            richEditControlCss.Text = @"/* Kartın Ana Çerçevesi */
.dish-card {
    background-color: #ffffff;
    border: 1px solid #e0e0e0;
    border-radius: 12px;
    display: flex;
    flex-direction: column;
    overflow: hidden;
    padding: 0px; 
    box-shadow: 0px 2px 5px rgba(0,0,0,0.1);
}

/* Hover Efekti */
.dish-card:hover {
    border-color: #ff6b00;
    box-shadow: 0px 4px 10px rgba(255, 107, 0, 0.2);
}

/* Resim Alanı */
.image-container {
    height: 130px;
    width: 100%;
    background: linear-gradient(135deg, #fff5eb 0%, #ffe8d1 100%);
    display: flex;
    justify-content: center;
    align-items: center;
    position: relative;
}

.product-image {
    height: 100%;
    width: 100%;
    object-fit: cover;
    position: absolute;
    top: 0;
    left: 0;
    z-index: 1;
    display: none;
}

.placeholder-icon {
    font-size: 60px;
    color: #ffb366;
    opacity: 0.6;
    display: flex;
    z-index: 0;
}

/* Fiyat Kutusu */
.price-badge {
    position: absolute;
    top: 8px;
    right: 8px;
    background-color: #ff6b00;
    color: #ffffff;
    font-size: 14px;
    font-weight: bold;
    padding: 4px 10px;
    border-radius: 12px;
    z-index: 2;
}

/* İçerik Alanı */
.dish-info {
    padding: 10px;
    display: flex;
    flex-direction: column;
    justify-content: space-between;
    height: 100px;
}

/* İsim ve Kod */
.dish-header {
    display: flex;
    flex-direction: column;
}

.dish-name {
    font-size: 13px;
    font-weight: bold;
    color: #333333;
    margin-bottom: 4px;
}

.dish-category {
    font-size: 11px;
    color: #888888;
    margin-bottom: 2px;
}

.dish-subtitle {
    font-size: 10px;
    color: #aaaaaa;
}

/* Buton Alanı */
.action-container {
    margin-top: 8px;
    width: 100%;
}

.add-btn {
    background-color: #ff6b00;
    color: #ffffff;
    font-size: 12px;
    font-weight: bold;
    text-align: center;
    padding: 8px;
    border-radius: 6px;
    cursor: pointer;
}

.add-btn:hover {
    background-color: #e65100;
}";
                        }
                        else
                        {
                            richEditControlCss.Text = settings.MenuCss;
                        }
                    }
                    catch
                    {
                    }
                }
            }

        }
    }
}
