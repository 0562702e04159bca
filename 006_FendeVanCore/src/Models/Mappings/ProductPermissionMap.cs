/*
 * Maps product permissions onto tblProductPermission, an optional one-to-one extension of a
 * permission that adds a product GUID, short name, optional version code and a required priority.
 */
namespace FendeVan.Core.Models.Mappings
{
    using System.Data.Entity.ModelConfiguration;

    public class ProductPermissionMap : EntityTypeConfiguration<ProductPermission>
    {
        public ProductPermissionMap(string schema = "dbo", bool skipDatabaseGeneratedOption = false)
        {
            ToTable("dbo.tblProductPermission");
            // PermissionId is both key and foreign key, so a permission has at most one product
            // permission row.
            HasKey(x => x.PermissionId);

            Property(x => x.PermissionId).HasColumnName("PermissionId").IsRequired();
            Property(x => x.ProductGuid).HasColumnName("ProductGuid").IsRequired();
            Property(x => x.ProductShortName).HasColumnName("ProductShortName").IsRequired();
            Property(x => x.ProductVersionCode).HasColumnName("ProductVersionCode").IsOptional();
            Property(x => x.Priority).HasColumnName("Priority").IsRequired();

            HasRequired(x => x.Permission).WithOptional(p => p.ProductPermission);
        }
    }
}
