/*
 * Search input that must be present and at most 100 characters long.
 */
using System.ComponentModel.DataAnnotations;

namespace QuaraNo.Cms.Asset.Common
{
    public class SearchNodeModel
    {
        [Required]
        [MaxLength(100)]
        public string Search { get; set; }
    }
}
