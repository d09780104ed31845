using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ErpEntityLibrary
{
    /// <summary>
    /// Last order state pushed to the Inpos webhook for a bill. The restaurant screens read and
    /// close it by SQL (dbo.InposOrderHookState); the columns are the ones that SQL names.
    /// </summary>
    [Table("InposOrderHookState")]
    public partial class InposOrderHookState
    {
        [Key]
        public int Id { get; set; }
        public int AdisyonId { get; set; }
        public int? OrderNo { get; set; }
        [StringLength(100)]
        public string DeviceCsn { get; set; }
        public bool? IsClosed { get; set; }
        [StringLength(50)]
        public string LastStatus { get; set; }
        public DateTime? LastPushAt { get; set; }
        public string LastResponse { get; set; }
    }

    /// <summary>
    /// Order events for the Inpos webhook consumer (dbo.InposOrderHookEvents), written by SQL
    /// when a bill is closed or cancelled.
    /// </summary>
    [Table("InposOrderHookEvents")]
    public partial class InposOrderHookEvents
    {
        [Key]
        public int Id { get; set; }
        public int AdisyonId { get; set; }
        [StringLength(50)]
        public string EventType { get; set; }
        public int? OrderNo { get; set; }
        [StringLength(100)]
        public string DeviceCsn { get; set; }
        public string MessageText { get; set; }
        public DateTime CreatedAt { get; set; }
        public bool IsConsumed { get; set; }
    }
}
