namespace FendeVan.Core.Migrations.Common {
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Infrastructure.Annotations;
    using System.Data.Entity.Migrations.Infrastructure;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.0-30225")]
    public sealed partial class ElteVikMigrationCommon200 : DbMigration, IMigrationMetadata {
        public override void Up() {
            CreateTable(
                    "dbo.TUserRoles",
                    c => new
                        {
                            UserN = c.Int(nullable: false),
                            RoleN = c.Int(nullable: false),
                        })
                .PrimaryKey(t => new { t.UserN, t.RoleN });
            
            CreateTable(
                    "dbo.TNotes",
                    c => new
                        {
                            N = c.Int(nullable: false, identity: true),
                            Text = c.String(nullable: false),
                        })
                .PrimaryKey(t => t.N);
            
            CreateTable(
                    "dbo.TRoleRights",
                    c => new
                        {
                            RoleN = c.Int(nullable: false),
                            RightN = c.Int(nullable: false),
                        })
                .PrimaryKey(t => new { t.RoleN, t.RightN });
            
            CreateTable(
                    "dbo.TTemplates",
                    c => new
                        {
                            N = c.Int(nullable: false, identity: true),
                            Name = c.String(nullable: false),
                            Body = c.String(),
                            O = c.Int(nullable: false),
                        })
                .PrimaryKey(t => t.N);
            
            CreateTable(
                    "dbo.TRoles",
                    c => new
                        {
                            N = c.Int(nullable: false, identity: true),
                            Name = c.String(nullable: false),
                        })
                .PrimaryKey(t => t.N);
            
            CreateTable(
                    "dbo.TResources",
                    c => new
                        {
                            N = c.Int(nullable: false),
                            Name = c.String(nullable: false),
                            Value = c.String(nullable: false),
                            Description = c.String(),
                            O = c.Int(nullable: false),
                        })
                .PrimaryKey(t => t.N);
            
            CreateTable(
                    "dbo.TDataFiles",
                    c => new
                        {
                            N = c.Int(nullable: false),
                            NC = c.Int(nullable: false),
                            CreationTime = c.DateTime(nullable: false),
                            LastChangeTime = c.DateTime(nullable: false),
                            Title = c.String(maxLength: 100),
                            FullPathName = c.String(maxLength: 250),
                        })
                .PrimaryKey(t => t.N);
            
            CreateTable(
                    "dbo.TDataFolders",
                    c => new
                        {
                            N = c.Int(nullable: false, identity: true),
                            UserN = c.Int(nullable: false),
                            O = c.Int(nullable: false),
                            Title = c.String(maxLength: 50),
                            FullPathName = c.String(maxLength: 255),
                            Kind = c.Int(nullable: false),
                            ItemCount = c.Int(),
                            FileCount = c.Int(),
                            CreationTime = c.DateTime(),
                            LastAccessTime = c.DateTime(nullable: false),
                            LastChangeTime = c.DateTime(nullable: false),
                        })
                .PrimaryKey(t => t.N);
            
            CreateTable(
                    "dbo.TDataRules",
                    c => new
                        {
                            N = c.Int(nullable: false, identity: true),
                            FolderN = c.Int(nullable: false),
                            Expression = c.String(nullable: false, maxLength: 200),
                            Message = c.String(nullable: false, maxLength: 200),
                            Description = c.String(maxLength: 300),
                            Hint = c.String(maxLength: 300),
                            ContextName = c.String(maxLength: 30),
                            Type = c.String(maxLength: 7),
                            CreationTime = c.String(maxLength: 30),
                            LastChangeTime = c.String(maxLength: 30),
                            Comment = c.String(maxLength: 200),
                            IsSystem = c.Boolean(nullable: false),
                        })
                .PrimaryKey(t => t.N);
            
            CreateTable(
                    "dbo.TDataFileVersions",
                    c => new
                        {
                            N = c.Int(nullable: false, identity: true),
                            FileN = c.Int(nullable: false),
                            CreationTime = c.DateTime(nullable: false),
                            Version = c.Int(nullable: false),
                            Size = c.Int(nullable: false),
                        })
                .PrimaryKey(t => t.N);
            
            CreateTable(
                    "dbo.TDataFields",
                    c => new
                        {
                            N = c.Int(nullable: false, identity: true),
                            FolderN = c.Int(nullable: false),
                            IsActive = c.Boolean(nullable: false),
                            Name = c.String(nullable: false, maxLength: 50),
                            Format = c.String(maxLength: 20),
                            MinLength = c.Int(),
                            MaxLength = c.Int(),
                            IsRequired = c.Boolean(nullable: false),
                            ValidUntil = c.DateTime(),
                            IsReadOnly = c.Boolean(nullable: false),
                            DefaultAmount = c.Decimal(nullable: false, precision: 18, scale: 2),
                            O = c.Int(nullable: false),
                            ParentN = c.Int(),
                            IsSystem = c.Boolean(nullable: false),
                        })
                .PrimaryKey(t => t.N);
            
            CreateTable(
                    "dbo.TDataReports",
                    c => new
                        {
                            N = c.Int(nullable: false, identity: true),
                            Name = c.String(nullable: false, maxLength: 100),
                            Type = c.Int(nullable: false),
                            Path = c.String(nullable: false, maxLength: 200),
                            UserN = c.Int(),
                            CreationTime = c.DateTime(),
                            LastChangeTime = c.DateTime(),
                        })
                .PrimaryKey(t => t.N);
            
            CreateTable(
                    "dbo.TDataFileContents",
                    c => new
                        {
                            N = c.Int(nullable: false),
                            Content = c.Binary(nullable: false),
                        })
                .PrimaryKey(t => t.N);
            
            CreateTable(
                    "dbo.TGEOCountries",
                    c => new
                        {
                            N = c.Int(nullable: false, identity: true),
                            Code = c.String(maxLength: 50),
                            Name = c.String(maxLength: 255),
                            RegionId = c.Int(nullable: false),
                            CreationTime = c.DateTime(nullable: false, defaultValueSql: "getutcdate()"),
                            LastChangeTime = c.DateTime(nullable: false, defaultValueSql: "getutcdate()"),
                        })
                .PrimaryKey(t => t.N);
            
            CreateTable(
                    "dbo.TGEORegions",
                    c => new
                        {
                            N = c.Int(nullable: false, identity: true),
                            ParentN = c.Int(),
                            Code = c.String(maxLength: 50),
                            Name = c.String(nullable: false, maxLength: 255),
                            O = c.Int(nullable: false),
                            CreationTime = c.DateTime(nullable: false, defaultValueSql: "getutcdate()"),
                            LastChangeTime = c.DateTime(nullable: false, defaultValueSql: "getutcdate()"),
                        })
                .PrimaryKey(t => t.N);

            CreateIndex("dbo.TDataFiles", "NC");
            AddForeignKey("dbo.TDataRules", "FolderN", "dbo.TDataFolders", "N", cascadeDelete: true);
            CreateIndex("dbo.TDataRules", "FolderN");

                        AddForeignKey("dbo.OperatorRegions", "OperatorId", "dbo.Operators", "N", cascadeDelete: true);
            AddForeignKey("dbo.OperatorRegions", "RegionId", "dbo.TGEORegions", "N", cascadeDelete: true);
            AddForeignKey("dbo.TGEOCountries", "RegionId", "dbo.TGEORegions", "N");
            AddForeignKey("dbo.TGEORegions", "ParentN", "dbo.TGEORegions", "N");
            CreateIndex("dbo.OperatorRegions", "OperatorId");
            CreateIndex("dbo.OperatorRegions", "RegionId");
            CreateIndex("dbo.TGEOCountries", "RegionId");
            CreateIndex("dbo.TGEORegions", "ParentN");
            CreateIndex("dbo.Operators", "Name", unique: true);
        }
    }
}
