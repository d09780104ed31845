/*
 * Exercises the EF model against the test database: one document with two lines is stored, then
 * queried with ordering, Take, Sum and a date comparison, its total updated and its lines removed.
 * Each step opens a fresh context, so every assertion reads what was written to the store rather
 * than objects the context already tracks.
 */
using System;
using System.Data.Entity;
using System.Linq;
using ErpEntityLibrary;
using Xunit;

namespace QuantumFastSell.Tests
{
    public class ErpModelTests
    {
        [Fact]
        public void Documents_AreSavedQueriedUpdatedAndDeleted()
        {
            // Lines are cleared before the documents they refer to by BelgeId.
            Database.Clear("BelgeDetaylari", "Belgeler");
            int belgeId;
            using (var db = new Erp_EntitiyEntities())
            {
                var belge = new Belgeler { BelgeNo = "PRK-1", Tarih = new DateTime(2026, 12, 1), GenelToplam = 69.40m, Turu = 91 };
                db.Belgeler.Add(belge);
                db.SaveChanges();
                // The key is read after SaveChanges, once the store has assigned it; the lines
                // below need it as their BelgeId.
                belgeId = belge.BelgeId;
                Assert.True(belgeId > 0);
                db.BelgeDetaylari.Add(new BelgeDetaylari { BelgeId = belgeId, MalzemeId = 1, Miktar = 2, BrmFiyati = 20.50m, GenelTutar = 41.00m });
                db.BelgeDetaylari.Add(new BelgeDetaylari { BelgeId = belgeId, MalzemeId = 2, Miktar = 1, BrmFiyati = 28.40m, GenelTutar = 28.40m });
                db.SaveChanges();
            }

            using (var db = new Erp_EntitiyEntities())
            {
                // Ordering by GenelTutar descending and taking one row must give the 41.00 line,
                // not the 28.40 one.
                var lines = db.BelgeDetaylari.Where(d => d.BelgeId == belgeId).OrderByDescending(d => d.GenelTutar).Take(1).ToList();
                Assert.Equal(41.00m, lines.Single().GenelTutar);
                // 41.00 + 28.40 = 69.40, the same figure as the document's GenelToplam.
                Assert.Equal(69.40m, db.BelgeDetaylari.Where(d => d.BelgeId == belgeId).Sum(d => d.GenelTutar));
                Assert.True(db.Belgeler.Any(b => b.BelgeNo == "PRK-1" && b.Tarih >= new DateTime(2026, 12, 1)));

                var belge = db.Belgeler.Single(b => b.BelgeId == belgeId);
                belge.GenelToplam = 70m;
                // Setting the entry's state to Modified marks every property for the UPDATE, not
                // only GenelToplam.
                db.Entry(belge).State = EntityState.Modified;
                db.SaveChanges();
            }

            using (var db = new Erp_EntitiyEntities())
            {
                Assert.Equal(70m, db.Belgeler.Single(b => b.BelgeId == belgeId).GenelToplam);
                // Both lines go in one SaveChanges. The document row itself is left in place.
                db.BelgeDetaylari.RemoveRange(db.BelgeDetaylari.Where(d => d.BelgeId == belgeId));
                db.SaveChanges();
                Assert.False(db.BelgeDetaylari.Any(d => d.BelgeId == belgeId));
            }
        }
    }
}
