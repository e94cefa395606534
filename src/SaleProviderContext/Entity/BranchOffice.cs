namespace VallaLio.Solution.LoyaltyPosProvider.Service.SaleProviderContext.Entity
{
    /// <summary>
    /// A branch office with its franchise group. Ids are Guids carried as strings.
    /// </summary>
    public class BranchOffice
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string FranchiseGroupId { get; set; }
        public string FranchiseGroupName { get; set; }
        public string Code { get; set; }
    }
}
