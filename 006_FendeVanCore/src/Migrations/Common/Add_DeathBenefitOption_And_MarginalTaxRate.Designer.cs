namespace FendeVan.Core.Migrations.Common
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.1-30610")]
    public sealed partial class Add_DeathBenefitOption_And_MarginalTaxRate : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(Add_DeathBenefitOption_And_MarginalTaxRate));
        
        string IMigrationMetadata.Id
        {
            get { return "201506091431012_Add_DeathBenefitOption_And_MarginalTaxRate"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
    }
}
