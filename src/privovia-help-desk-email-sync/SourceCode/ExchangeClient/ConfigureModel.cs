using System;

namespace ExchangeClient
{
    [Serializable]
    public class ConfigureModel
    {
        public string SPSite { get; set; }
        public string Account { get; set; }
        public string Password { get; set; }
        public string Category { get; set; }
        public string SubCategory { get; set; }
        public string SubCategoryId { get; set; }
        public string CategoryId { get; set; }
        public string Email { get; set; }
        public string AssignedToEmail { get; set; }
        public string ExchangeUserName { get; set; }
        public string ExchangePwd { get; set; }
        public string IsWindowsAuth { get; set; }
        public string IsSPOnline { get; set; }
    }
}
