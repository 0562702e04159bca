/*
 * Describes the columns of several tables for the Init migration as Entity Framework 6 ColumnModel
 * objects. Each nested class holds one ColumnModel per column, and a matching Create method fills
 * it from the ColumnBuilder passed in. Each call to a Create method builds a new instance, and no
 * state is shared between the methods or kept between calls. Type, nullability, length, precision
 * and identity are all fixed by the arguments given to the builder. A column built with no
 * nullable argument leaves nullability unset, so the provider's default decides it.
 */
using FendeVan.Core.Models;
using System;
using System.CodeDom.Compiler;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Data.Entity.Infrastructure.Annotations;
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Builders;
using System.Data.Entity.Migrations.Infrastructure;
using System.Data.Entity.Migrations.Model;

namespace FendeVan.Core.Migrations.Common
{
    public sealed partial class Init : DbMigration, IMigrationMetadata
    {
        private sealed partial class TableColumnBuilders
        {
            /// <summary>
            /// Column set for the motor transaction table, filled by CreateMotorTransactionColumns;
            /// each property holds the definition of the column with the same name.
            /// </summary>
            internal sealed class MotorTransactionColumns
            {
                public ColumnModel Id { get; set; }
                public ColumnModel TransactionControllerId { get; set; }
                public ColumnModel ProposerName { get; set; }
                public ColumnModel PlanId { get; set; }
                public ColumnModel PlanTypeId { get; set; }
                public ColumnModel Is2Wheelers { get; set; }
                public ColumnModel VehicleRegNumber { get; set; }
                public ColumnModel VehicleMakeId { get; set; }
                public ColumnModel VehicleModelId { get; set; }
                /// <summary>
                /// Built as decimal(18,2), the same shape as VehicleAmount and PremiumAmount.
                /// </summary>
                public ColumnModel VehicleIdlv { get; set; }
                public ColumnModel IsHypothecated { get; set; }
                /// <summary>
                /// Unlike VehicleAmount, this is an integer column, so it holds only whole numbers.
                /// </summary>
                public ColumnModel VehicleWorth { get; set; }
                public ColumnModel VehicleAmount { get; set; }
                public ColumnModel VehicleManufactureYear { get; set; }
                public ColumnModel IsInBangalore { get; set; }
                public ColumnModel IsVehicleOwnedByCompany { get; set; }
                public ColumnModel PremiumAmount { get; set; }
                public ColumnModel PreviousPolicyId { get; set; }
                public ColumnModel RationCardNumber { get; set; }
                public ColumnModel IsRationCardAttached { get; set; }
                public ColumnModel TransactionDate { get; set; }
                public ColumnModel TransactionStatus { get; set; }
                public ColumnModel BinderId { get; set; }
                public ColumnModel CodeId { get; set; }
                public ColumnModel CreatedDateTime { get; set; }
                public ColumnModel LastUpdatedDateTime { get; set; }
            }

            /// <summary>
            /// Column set for the vehicle miscellaneous type table, filled by
            /// CreateVehicleMiscellaneousTypeColumns; the misspelt column names are the names used
            /// in the schema.
            /// </summary>
            internal sealed class VehicleMiscellaneousTypeColumns
            {
                public ColumnModel Id { get; set; }
                public ColumnModel VehicleMissellaneousType { get; set; }
                /// <summary>
                /// Built with c.Int rather than c.Boolean, so the active flag is stored as a number
                /// and readers compare integers, not bits.
                /// </summary>
                public ColumnModel IsVehicleMissellaneousTypeActive { get; set; }
                public ColumnModel AdministratorReferenceCode { get; set; }
                public ColumnModel CreatedBy { get; set; }
                public ColumnModel CreatedDateTime { get; set; }
                public ColumnModel LastUpdatedDateTime { get; set; }
                public ColumnModel LastUpdatedBy { get; set; }
            }

            /// <summary>
            /// Two-column set pairing an integer key with a required binary checksum value; filled
            /// by CreateChecksumColumns.
            /// </summary>
            internal sealed class ChecksumColumns
            {
                /// <summary>
                /// Not an identity column, so every insert must supply the Id value itself.
                /// </summary>
                public ColumnModel Id { get; set; }
                public ColumnModel Checksum { get; set; }
            }

            /// <summary>
            /// Column set for policy renewals, filled by CreatePolicyRenewalColumns.
            /// </summary>
            internal sealed class PolicyRenewalColumns
            {
                public ColumnModel Id { get; set; }
                public ColumnModel PolicyId { get; set; }
                public ColumnModel PolicyTenure { get; set; }
                public ColumnModel IsAgent { get; set; }
                public ColumnModel RenewalReceiptURL { get; set; }
                public ColumnModel NcbApplicableCode { get; set; }
                public ColumnModel PolicyNumber { get; set; }
            }

            /// <summary>
            /// Column set for per-policy tax records, filled by CreatePolicyTaxColumns; the applied
            /// premium and applied tax are kept as text columns, not numbers.
            /// </summary>
            internal sealed class PolicyTaxColumns
            {
                public ColumnModel Id { get; set; }
                public ColumnModel PolicyId { get; set; }
                public ColumnModel ComponentId { get; set; }
                public ColumnModel TaxId { get; set; }
                public ColumnModel TaxValue { get; set; }
                public ColumnModel VehicleWorth { get; set; }
                public ColumnModel PolicyPremiumApplied { get; set; }
                public ColumnModel TaxValueApplied { get; set; }
                public ColumnModel LastUpdatedById { get; set; }
                public ColumnModel CreatedBy { get; set; }
                public ColumnModel TaxAppliedDateTime { get; set; }
                public ColumnModel CreatedDateTime { get; set; }
                public ColumnModel LastUpdatedDateTime { get; set; }
            }

            /// <summary>
            /// Column set for vehicle models, filled by CreateVehicleModelColumns.
            /// </summary>
            internal sealed class VehicleModelColumns
            {
                public ColumnModel Id { get; set; }
                public ColumnModel VehicleMakeId { get; set; }
                public ColumnModel VehicleModelCubicCapacity { get; set; }
                public ColumnModel IsVehicleModelActive { get; set; }
                public ColumnModel VehicleModelName { get; set; }
                public ColumnModel VehicleModelCode { get; set; }
                public ColumnModel VehicleModelWheelersType { get; set; }
            }

            /// <summary>
            /// Column set pairing a vehicle make and cylinder capacity with an optional upper
            /// limit; filled by CreateVehicleCapacityLimitColumns.
            /// </summary>
            internal sealed class VehicleCapacityLimitColumns
            {
                public ColumnModel Id { get; set; }
                public ColumnModel VehicleMakeId { get; set; }
                public ColumnModel VehicleModelCylinderCapacity { get; set; }
                /// <summary>
                /// Property name spelt as it stands; renaming it changes the column name that is
                /// produced.
                /// </summary>
                public ColumnModel VehiceUpperLimit { get; set; }
            }

            /// <summary>
            /// Column set for policy payments, filled by CreatePolicyPaymentColumns.
            /// </summary>
            internal sealed class PolicyPaymentColumns
            {
                public ColumnModel Id { get; set; }
                public ColumnModel PolicyId { get; set; }
                public ColumnModel TransactionDateTime { get; set; }
                public ColumnModel UserId { get; set; }
                public ColumnModel Amount { get; set; }
            }

            /// <summary>
            /// Builds the motor transaction columns. Only the key, controller, proposer, plan,
            /// flag, premium, status and audit timestamp columns are given nullable: false; the
            /// vehicle details, previous policy, binder and code columns carry no nullable
            /// argument. Each decimal is built as precision 18, scale 2. That allows up to 16
            /// digits before the point and 2 after, so 1234567.89 fits and a third decimal place is
            /// rounded or rejected by the database.
            /// </summary>
            internal MotorTransactionColumns CreateMotorTransactionColumns(ColumnBuilder c)
            {
                // Id is an identity column, so the database generates its values and inserts leave
                // it out.
                return new MotorTransactionColumns
                {
                    Id = c.Int(nullable: false, identity: true), 
                    TransactionControllerId = c.Int(nullable: false), 
                    ProposerName = c.String(nullable: false, maxLength: 50), 
                    PlanId = c.Int(nullable: false), 
                    PlanTypeId = c.Int(nullable: false), 
                    Is2Wheelers = c.Boolean(nullable: false), 
                    VehicleRegNumber = c.String(maxLength: 20), 
                    VehicleMakeId = c.Int(), 
                    VehicleModelId = c.Int(), 
                    VehicleIdlv = c.Decimal(precision: 18, scale: 2), 
                    IsHypothecated = c.Boolean(nullable: false), 
                    VehicleWorth = c.Int(), 
                    VehicleAmount = c.Decimal(precision: 18, scale: 2), 
                    VehicleManufactureYear = c.Int(), 
                    IsInBangalore = c.Boolean(nullable: false), 
                    IsVehicleOwnedByCompany = c.Boolean(nullable: false), 
                    PremiumAmount = c.Decimal(nullable: false, precision: 18, scale: 2), 
                    PreviousPolicyId = c.Int(), 
                    RationCardNumber = c.String(maxLength: 255), 
                    IsRationCardAttached = c.Boolean(nullable: false), 
                    TransactionDate = c.DateTime(), 
                    TransactionStatus = c.Int(nullable: false), 
                    BinderId = c.Int(), 
                    CodeId = c.Int(), 
                    CreatedDateTime = c.DateTime(nullable: false), 
                    LastUpdatedDateTime = c.DateTime(nullable: false) 
                };
            }
            
            /// <summary>
            /// Builds the miscellaneous type columns. The type name is required and limited to 100
            /// characters, and the reference code is required and limited to 200. The audit columns
            /// carry no nullable argument. LastUpdatedBy is built as a string without a length,
            /// while CreatedBy is built as an integer.
            /// </summary>
            internal VehicleMiscellaneousTypeColumns CreateVehicleMiscellaneousTypeColumns(ColumnBuilder c)
            {
                return new VehicleMiscellaneousTypeColumns
                {
                    Id = c.Int(nullable: false, identity: true), 
                    VehicleMissellaneousType = c.String(nullable: false, maxLength: 100), 
                    IsVehicleMissellaneousTypeActive = c.Int(nullable: false), 
                    AdministratorReferenceCode = c.String(nullable: false, maxLength: 200), 
                    CreatedBy = c.Int(), 
                    CreatedDateTime = c.DateTime(), 
                    LastUpdatedDateTime = c.DateTime(), 
                    LastUpdatedBy = c.String() 
                };
            }
            
            /// <summary>
            /// Builds the checksum columns; both are required, and Id has no identity option, so
            /// keys come from the caller.
            /// </summary>
            internal ChecksumColumns CreateChecksumColumns(ColumnBuilder c)
            {
                return new ChecksumColumns
                {
                    Id = c.Int(nullable: false), 
                    Checksum = c.Binary(nullable: false) 
                };
            }
            
            /// <summary>
            /// Builds the renewal columns. The policy, tenure and agent flag are required. The
            /// receipt URL, NCB code and policy number are strings with no maxLength and no
            /// nullable argument, so length and nullability fall to the provider's defaults.
            /// </summary>
            internal PolicyRenewalColumns CreatePolicyRenewalColumns(ColumnBuilder c)
            {
                return new PolicyRenewalColumns
                {
                    Id = c.Int(nullable: false, identity: true), 
                    PolicyId = c.Int(nullable: false), 
                    PolicyTenure = c.Int(nullable: false), 
                    IsAgent = c.Boolean(nullable: false), 
                    RenewalReceiptURL = c.String(), 
                    NcbApplicableCode = c.String(), 
                    PolicyNumber = c.String() 
                };
            }
            
            /// <summary>
            /// Builds the policy tax columns. PolicyId, LastUpdatedById and both audit timestamps
            /// are required. The component, tax, value and worth columns are integers with no
            /// nullable argument. The two applied values are strings capped at 50 and 255
            /// characters, so longer text cannot be stored.
            /// </summary>
            internal PolicyTaxColumns CreatePolicyTaxColumns(ColumnBuilder c)
            {
                return new PolicyTaxColumns
                {
                    Id = c.Int(nullable: false, identity: true), 
                    PolicyId = c.Int(nullable: false), 
                    ComponentId = c.Int(), 
                    TaxId = c.Int(), 
                    TaxValue = c.Int(), 
                    VehicleWorth = c.Int(), 
                    PolicyPremiumApplied = c.String(maxLength: 50), 
                    TaxValueApplied = c.String(maxLength: 255), 
                    LastUpdatedById = c.Int(nullable: false), 
                    CreatedBy = c.Int(), 
                    TaxAppliedDateTime = c.DateTime(), 
                    CreatedDateTime = c.DateTime(nullable: false), 
                    LastUpdatedDateTime = c.DateTime(nullable: false) 
                };
            }
            
            /// <summary>
            /// Builds the vehicle model columns. The make, cubic capacity and active flag are
            /// required integers and a Boolean. The name, code and wheelers type are strings with
            /// no length limit set.
            /// </summary>
            internal VehicleModelColumns CreateVehicleModelColumns(ColumnBuilder c)
            {
                return new VehicleModelColumns
                {
                    Id = c.Int(nullable: false, identity: true), 
                    VehicleMakeId = c.Int(nullable: false), 
                    VehicleModelCubicCapacity = c.Int(nullable: false), 
                    IsVehicleModelActive = c.Boolean(nullable: false), 
                    VehicleModelName = c.String(), 
                    VehicleModelCode = c.String(), 
                    VehicleModelWheelersType = c.String() 
                };
            }
            
            /// <summary>
            /// Builds the capacity limit columns. The make and cylinder capacity are required, and
            /// the upper limit carries no nullable argument, so a row can exist without a limit
            /// value.
            /// </summary>
            internal VehicleCapacityLimitColumns CreateVehicleCapacityLimitColumns(ColumnBuilder c)
            {
                return new VehicleCapacityLimitColumns
                {
                    Id = c.Int(nullable: false, identity: true), 
                    VehicleMakeId = c.Int(nullable: false), 
                    VehicleModelCylinderCapacity = c.Int(nullable: false), 
                    VehiceUpperLimit = c.Int() 
                };
            }
            
            /// <summary>
            /// Builds the payment columns, all of them required. Amount is an integer column, so
            /// payments are stored as whole numbers; 1500 fits, while 1500.50 has no fractional
            /// part to land in.
            /// </summary>
            internal PolicyPaymentColumns CreatePolicyPaymentColumns(ColumnBuilder c)
            {
                return new PolicyPaymentColumns
                {
                    Id = c.Int(nullable: false, identity: true), 
                    PolicyId = c.Int(nullable: false), 
                    TransactionDateTime = c.DateTime(nullable: false), 
                    UserId = c.Int(nullable: false), 
                    Amount = c.Int(nullable: false) 
                };
            }
        }
    }
}
