/*
 * Exposes one row of the legacy SiteDescription table through typed column properties, and copies
 * that row into a SiteDescription builder, resolving references through an EF Core context. The
 * accessors read and write cells through the cached typed table. Reading a nullable column that
 * holds DBNull raises StrongTypingException, so callers test the matching Is...Null method first,
 * as CopyTo does. CopyTo fills the builder in a fixed order: identity and billing fields, then the
 * meter form and service description from the database, then a service type chosen from the
 * overlap of those two, then meter, CT and PT serials and asset versions. The service-type step
 * reads to.MeterForm and to.ServiceDescription, so it must run after both lookups.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Serialization;

using Microsoft.EntityFrameworkCore;

using ObveDex.Data.EfCore;
using ObveDex.Data.Entities.Sites;

namespace ObveDex.Data.Legacy;

public partial class PmLegacyDataSet
{
	public partial class SiteDescriptionRow : DataRow
	{
		/// <summary>
		/// Rows are created through a DataRowBuilder supplied by the owning table, not by callers
		/// directly.
		/// </summary>
		internal SiteDescriptionRow(DataRowBuilder rb) : base(rb)
		{
			// Caches the owning table in its typed form so every accessor can reach its column
			// objects without casting each time.
			tableSiteDescription = (SiteDescriptionDataTable)Table;
		}

		/// <summary>
		/// There is no try/catch here, so a DBNull in this column surfaces as a plain
		/// InvalidCastException rather than StrongTypingException.
		/// </summary>
		public string SiteID
		{
			get { return (string)this[tableSiteDescription.SiteIDColumn]; }
			set { this[tableSiteDescription.SiteIDColumn] = value; }
		}

		public long SiteDescription_Key
		{
			get { return (long)this[tableSiteDescription.SiteDescription_KeyColumn]; }
			set { this[tableSiteDescription.SiteDescription_KeyColumn] = value; }
		}

		/// <summary>
		/// Casting DBNull.Value to string throws InvalidCastException, which is rewrapped with the
		/// column and table names. The same pattern repeats for every nullable column below.
		/// </summary>
		public string Locator
		{
			get
			{
				try
				{
					return (string)this[tableSiteDescription.LocatorColumn];
				}
				catch (InvalidCastException e)
				{
					throw new StrongTypingException("The value for column 'Locator' in table 'SiteDescription' is DBNull.", e);
				}
			}
			set { this[tableSiteDescription.LocatorColumn] = value; }
		}

		public DateTime TestDate
		{
			get
			{
				try
				{
					return (DateTime)this[tableSiteDescription.TestDateColumn];
				}
				catch (InvalidCastException e)
				{
					throw new StrongTypingException("The value for column 'TestDate' in table 'SiteDescription' is DBNull.", e);
				}
			}
			set { this[tableSiteDescription.TestDateColumn] = value; }
		}

		/// <summary>
		/// The stored cell must already be a boxed float. A cell holding a double or decimal fails
		/// the unboxing cast and is reported as DBNull even though it is not.
		/// </summary>
		public float PercentRegistration
		{
			get
			{
				try
				{
					return (float)this[tableSiteDescription.PercentRegistrationColumn];
				}
				catch (InvalidCastException e)
				{
					throw new StrongTypingException("The value for column 'PercentRegistration' in table 'SiteDescription' is DBNull.", e);
				}
			}
			set { this[tableSiteDescription.PercentRegistrationColumn] = value; }
		}

		public string Customer
		{
			get
			{
				try
				{
					return (string)this[tableSiteDescription.CustomerColumn];
				}
				catch (InvalidCastException e)
				{
					throw new StrongTypingException("The value for column 'Customer' in table 'SiteDescription' is DBNull.", e);
				}
			}
			set { this[tableSiteDescription.CustomerColumn] = value; }
		}

		public string AccountNumber
		{
			get
			{
				try
				{
					return (string)this[tableSiteDescription.AccountNumberColumn];
				}
				catch (InvalidCastException e)
				{
					throw new StrongTypingException("The value for column 'AccountNumber' in table 'SiteDescription' is DBNull.", e);
				}
			}
			set { this[tableSiteDescription.AccountNumberColumn] = value; }
		}

		public string Address1
		{
			get
			{
				try
				{
					return (string)this[tableSiteDescription.Address1Column];
				}
				catch (InvalidCastException e)
				{
					throw new StrongTypingException("The value for column 'Address1' in table 'SiteDescription' is DBNull.", e);
				}
			}
			set { this[tableSiteDescription.Address1Column] = value; }
		}

		public string Address2
		{
			get
			{
				try
				{
					return (string)this[tableSiteDescription.Address2Column];
				}
				catch (InvalidCastException e)
				{
					throw new StrongTypingException("The value for column 'Address2' in table 'SiteDescription' is DBNull.", e);
				}
			}
			set { this[tableSiteDescription.Address2Column] = value; }
		}

		public string City
		{
			get
			{
				try
				{
					return (string)this[tableSiteDescription.CityColumn];
				}
				catch (InvalidCastException e)
				{
					throw new StrongTypingException("The value for column 'City' in table 'SiteDescription' is DBNull.", e);
				}
			}
			set { this[tableSiteDescription.CityColumn] = value; }
		}

		public string State
		{
			get
			{
				try
				{
					return (string)this[tableSiteDescription.StateColumn];
				}
				catch (InvalidCastException e)
				{
					throw new StrongTypingException("The value for column 'State' in table 'SiteDescription' is DBNull.", e);
				}
			}
			set { this[tableSiteDescription.StateColumn] = value; }
		}

		public string Zip
		{
			get
			{
				try
				{
					return (string)this[tableSiteDescription.ZipColumn];
				}
				catch (InvalidCastException e)
				{
					throw new StrongTypingException("The value for column 'Zip' in table 'SiteDescription' is DBNull.", e);
				}
			}
			set { this[tableSiteDescription.ZipColumn] = value; }
		}

		public float PrimaryVoltage
		{
			get
			{
				try
				{
					return (float)this[tableSiteDescription.PrimaryVoltageColumn];
				}
				catch (InvalidCastException e)
				{
					throw new StrongTypingException("The value for column 'PrimaryVoltage' in table 'SiteDescription' is DBNull.", e);
				}
			}
			set { this[tableSiteDescription.PrimaryVoltageColumn] = value; }
		}

		public double BillingMultiplier
		{
			get
			{
				try
				{
					return (double)this[tableSiteDescription.BillingMultiplierColumn];
				}
				catch (InvalidCastException e)
				{
					throw new StrongTypingException("The value for column 'BillingMultiplier' in table 'SiteDescription' is DBNull.", e);
				}
			}
			set { this[tableSiteDescription.BillingMultiplierColumn] = value; }
		}

		/// <summary>
		/// The three CT key columns hold keys for current-transformer records. CopyTo passes them
		/// to CurrentTransformers.Find only when the key is not null.
		/// </summary>
		public long CT_A_Key
		{
			get
			{
				try
				{
					return (long)this[tableSiteDescription.CT_A_KeyColumn];
				}
				catch (InvalidCastException e)
				{
					throw new StrongTypingException("The value for column 'CT_A_Key' in table 'SiteDescription' is DBNull.", e);
				}
			}
			set { this[tableSiteDescription.CT_A_KeyColumn] = value; }
		}

		public long CT_B_Key
		{
			get
			{
				try
				{
					return (long)this[tableSiteDescription.CT_B_KeyColumn];
				}
				catch (InvalidCastException e)
				{
					throw new StrongTypingException("The value for column 'CT_B_Key' in table 'SiteDescription' is DBNull.", e);
				}
			}
			set { this[tableSiteDescription.CT_B_KeyColumn] = value; }
		}

		public long CT_C_Key
		{
			get
			{
				try
				{
					return (long)this[tableSiteDescription.CT_C_KeyColumn];
				}
				catch (InvalidCastException e)
				{
					throw new StrongTypingException("The value for column 'CT_C_Key' in table 'SiteDescription' is DBNull.", e);
				}
			}
			set { this[tableSiteDescription.CT_C_KeyColumn] = value; }
		}

		public string CT_A_SN
		{
			get
			{
				try
				{
					return (string)this[tableSiteDescription.CT_A_SNColumn];
				}
				catch (InvalidCastException e)
				{
					throw new StrongTypingException("The value for column 'CT_A_SN' in table 'SiteDescription' is DBNull.", e);
				}
			}
			set { this[tableSiteDescription.CT_A_SNColumn] = value; }
		}

		public string CT_B_SN
		{
			get
			{
				try
				{
					return (string)this[tableSiteDescription.CT_B_SNColumn];
				}
				catch (InvalidCastException e)
				{
					throw new StrongTypingException("The value for column 'CT_B_SN' in table 'SiteDescription' is DBNull.", e);
				}
			}
			set { this[tableSiteDescription.CT_B_SNColumn] = value; }
		}
		/// <summary>
		/// Copies this row into the builder. Empty strings stand in for null text columns, and 1
		/// stands in for a null billing multiplier. The meter form, service description and asset
		/// versions are looked up in dbCtx. Exceptions from the meter-form lookup are traced and
		/// rethrown.
		/// </summary>
		internal void CopyTo(Entities.Sites.SiteDescription.Builder to, TordeniaDbContext dbCtx)
    	{
    		to.Id = SiteDescription_Key;
    
    		to.Customer = IsCustomerNull() ? string.Empty : Customer;
    		// Telephone is copied without a null check, unlike the surrounding text fields.
    		to.Telephone = Telephone;
    
    		to.AccountNumber = IsAccountNumberNull() ? string.Empty : AccountNumber;
    
    		// A null multiplier defaults to 1, so billing values pass through unscaled.
    		to.BillingMultiplier = IsBillingMultiplierNull() ? 1 : BillingMultiplier;

    		// Form and Service
            var serviceFile = ServiceTypeFileName.Split(".")[0];
            // serviceFile is the part of ServiceTypeFileName before the first dot, so "abc.xml"
            // gives "abc", and a name with no dot is used whole. The meter form is resolved only
            // when MtrFormParser matches MeterForm.
            var m = MtrFormParser.Match(MeterForm);
    		if (m.Success)
    		{
                try
                {
	                    // The first capture group must parse as a long key. First() throws when no
	                    // form has that key, and the catch block logs and rethrows in that case.
	                    var mFormId = long.Parse(m.Groups[1].Value);
                    to.MeterForm = dbCtx.MeterForms
	                    .Include(x => x.ServiceTypes)
	                    .Where(x => x.Id == mFormId).First();
                }
                catch (Exception ex)
                {
                    // Trace.WriteLine records the failure, and the bare throw keeps the original
                    // stack trace.
                    Trace.WriteLine(ex);
	                    throw;
                }
    		}
            // AnsiServiceTypes is loaded eagerly because the intersection below reads it. When no
            // description has a LegacyId equal to serviceFile, the description with key 2 is used.
            to.ServiceDescription = dbCtx
	            .ServiceDescriptions
                .Include(x => x.AnsiServiceTypes)
                .Where(x => x.LegacyId == serviceFile)
                .FirstOrDefault() ?? dbCtx.ServiceDescriptions.Find(2L);


			// Builds the set of service-type ids that both the meter form and the service
			// description allow. For example, form types {3,5,7} and description types {5,7} give
			// {5,7}.
			var services = to.MeterForm.ServiceTypes.Select(x => x.Id).ToHashSet();
            services.IntersectWith(to.ServiceDescription.AnsiServiceTypes.Select(x => x.Id));
			// The number of shared ids decides how the service type is picked.
			switch(services.Count)
			{
				case 0:
					// With no shared id, the form's first service type is used either way. Only a
					// description other than id 45 writes a trace line.
					if(to.ServiceDescription.Id == 45)
                    	to.ServiceType = to.MeterForm.ServiceTypes.First();
					else
					{
	                    Trace.WriteLine($"No path form meter form {to.MeterForm.Id} to service {to.ServiceDescription.LegacyId}");
                    	to.ServiceType = to.MeterForm.ServiceTypes.First();
					}
					break;
				// Exactly one shared id: that id's service type is taken from the meter form's
				// list.
				case 1:
                    to.ServiceType = to.MeterForm.ServiceTypes.FirstOrDefault(x => services.Contains(x.Id));
                	break;
				// With two or more shared ids, such as {5,7}, the first shared type whose AnsiName
				// equals Service is preferred.
				default:
                    to.ServiceType = to.MeterForm.ServiceTypes.FirstOrDefault(x => x.AnsiName == Service && services.Contains(x.Id));
                    if(to.ServiceType == null)
                    {
                        // If no shared type matches Service by name, the first shared type in the
                        // meter form's order is used instead.
                        to.ServiceType = to.MeterForm.ServiceTypes.FirstOrDefault(x => services.Contains(x.Id));
                    }
                	break;
			}

			#region Meter

			to.Meter.Serial = IsMeterSNNull() ? string.Empty : MeterSN;
			to.MeterNumber = IsMeterNumberNull() ? string.Empty : MeterNumber;
			// Picks the meter version whose Created time equals the LastModified time of the
			// linked MeterRow. The result is null if the meter or a matching version is missing.
			to.Meter.Asset = dbCtx.Meters.Find(Meter_Key)?.Versions.FirstOrDefault(c => c.Created == MeterRow.LastModified);

			// Kt values are rounded to KT_ROUND_ERROR decimal places, and null columns stay null
			// instead of becoming zero.
			to.ManualKt = IsKtNull() ? null : System.Math.Round(Kt, KT_ROUND_ERROR);
			to.ManualOverallKt = IsOverallKtNull() ? null : System.Math.Round(OverallKt, KT_ROUND_ERROR);

			#endregion

			#region CTs

			// Each phase copies its serial, and resolves an asset version only when both the key
			// column and the related row are present. Otherwise Asset is null.
			to.CurrentTransformers.Phase1.Serial = IsCT_A_SNNull() ? string.Empty : CT_A_SN;
			// The version chosen is the one whose Created time exactly equals the related CT row's
			// LastModified time. Versions?. yields null when the record has no version list.
			to.CurrentTransformers.Phase1.Asset = (!IsCT_A_KeyNull() && CTRow != null) ? 
				dbCtx.CurrentTransformers.Find(CT_A_Key).Versions?.FirstOrDefault(c => c.Created == CTRow.LastModified) :
				null;

			to.CurrentTransformers.Phase2.Serial = IsCT_B_SNNull() ? string.Empty : CT_B_SN;
			// Phase 2 uses the CT row reached through the CT_B relation, so its LastModified can
			// differ from phase 1's.
			to.CurrentTransformers.Phase2.Asset = (!IsCT_B_KeyNull() && CTRowByCTB_SiteDescription != null) ?
				dbCtx.CurrentTransformers.Find(CT_B_Key).Versions?.FirstOrDefault(c => c.Created == CTRowByCTB_SiteDescription.LastModified) :
				null;

			to.CurrentTransformers.Phase3.Serial = IsCT_C_SNNull() ? string.Empty : CT_C_SN;
			to.CurrentTransformers.Phase3.Asset = (!IsCT_C_KeyNull() && CTRowByCTC_SiteDescription != null) ?
				dbCtx.CurrentTransformers.Find(CT_C_Key).Versions?.FirstOrDefault(c => c.Created == CTRowByCTC_SiteDescription.LastModified) :
				null;

			#endregion

			#region PTs

			// The potential transformers follow the same pattern as the CTs. Each phase uses its
			// own relation row, for PT_A, PT_B and PT_C, to match the version timestamp.
			to.PotentialTransformers.Phase1.Serial = IsPT_A_SNNull() ? string.Empty : PT_A_SN;
			to.PotentialTransformers.Phase1.Asset = (!IsPT_A_KeyNull() && PTRowByPTA_SiteDescription != null) ?
				dbCtx.PotentialTransformers.Find(PT_A_Key).Versions?.FirstOrDefault(c => c.Created == PTRowByPTA_SiteDescription.LastModified) :
				null;

			to.PotentialTransformers.Phase2.Serial = IsPT_B_SNNull() ? string.Empty : PT_B_SN;
			to.PotentialTransformers.Phase2.Asset = (!IsPT_B_KeyNull() && PTRowByPTB_SiteDescription != null) ?
				dbCtx.PotentialTransformers.Find(PT_B_Key).Versions?.FirstOrDefault(c => c.Created == PTRowByPTB_SiteDescription.LastModified) :
				null;

			to.PotentialTransformers.Phase3.Serial = IsPT_C_SNNull() ? string.Empty : PT_C_SN;
			to.PotentialTransformers.Phase3.Asset = (!IsPT_C_KeyNull() && PTRowByPTC_SiteDescription != null) ?
				dbCtx.PotentialTransformers.Find(PT_C_Key).Versions?.FirstOrDefault(c => c.Created == PTRowByPTC_SiteDescription.LastModified) :
				null;
			
			#endregion
    	}
	}
}
