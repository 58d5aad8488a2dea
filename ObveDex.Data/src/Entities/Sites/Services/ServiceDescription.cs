/*
 * Describes a service, keyed by a caller-assigned Id and a unique LegacyId. It holds six
 * phase-to-label mappings for meter, CT and PT channels, plus four vector mappings. Derived flags
 * read those labels: the four probe sets and HasCts and HasPts all return nothing for a service
 * that is not transformer rated.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;
using ObveDex.Data.Common;
using ObveDex.Model;

namespace ObveDex.Data.Entities.Sites.Services;
/// <summary>
/// LegacyId must be unique across all rows.
/// </summary>
[Index(nameof(LegacyId), IsUnique = true)]
public class ServiceDescription: ITordeniaEntity
{
	public const string DEFAULT_LEGACY_ID = "S000F00";

	#region Properties

	/// <summary>
	/// The database does not generate this key; the seed constructor supplies it.
	/// </summary>
	[Key, DatabaseGenerated(DatabaseGeneratedOption.None), Required, JsonProperty]
	public long Id { get; internal set; }

	/// <summary>
	/// Starts as an empty set, so callers can enumerate it before anything loads it.
	/// </summary>
	[JsonProperty] 
	public virtual IEnumerable<ServiceType> AnsiServiceTypes { get; internal set; } = new HashSet<ServiceType>();

	[Required, JsonProperty]
	public string LegacyId { get; internal set; }

	[Required, JsonProperty]
	public string Name { get; internal set; }

	[JsonProperty] public string CustomName { get; internal set; }

	[JsonProperty]
	public virtual ServiceType IecServiceType { get; internal set; }

	/// <summary>
	/// Key of <see cref="IecServiceType"/>.
	/// </summary>
	[JsonIgnore]
	public long? IecServiceTypeId { get; internal set; }

	#region MetaData

	[Required, JsonProperty]
	public bool IsTransformerRated { get; internal set; }

	/// <summary>
	/// Builds a flag set from the PT primary labels, adding A, B or C for each phase whose label is
	/// not None. For example, labels on phase 1 and phase 3 with phase 2 None give A | C.
	/// </summary>
	[NotMapped, JsonIgnore]
	public PhaseSet RequiredPrimaryVoltageProbes
	{
		get {
			if (!IsTransformerRated)
				return PhaseSet.None;

			PhaseSet set = PhaseSet.None;
			if (PtPrimaryLabels.Phase1 != MeteredPhase.None)
				set |= PhaseSet.A;
			if (PtPrimaryLabels.Phase2 != MeteredPhase.None)
				set |= PhaseSet.B;
			if (PtPrimaryLabels.Phase3 != MeteredPhase.None)
				set |= PhaseSet.C;
			return set;
		}
	}

	/// <summary>
	/// Same rule as the primary voltage probes, read from the PT secondary labels.
	/// </summary>
	[NotMapped, JsonIgnore]
	public PhaseSet RequiredSecondaryVoltageProbes
	{
		get {
			if (!IsTransformerRated)
				return PhaseSet.None;

			PhaseSet set = PhaseSet.None;
			if (PtSecondaryLabels.Phase1 != MeteredPhase.None)
				set |= PhaseSet.A;
			if (PtSecondaryLabels.Phase2 != MeteredPhase.None)
				set |= PhaseSet.B;
			if (PtSecondaryLabels.Phase3 != MeteredPhase.None)
				set |= PhaseSet.C;
			return set;
		}
	}

	/// <summary>
	/// Same rule, read from the CT primary labels; whenever it is not None, HasCts is true.
	/// </summary>
	[NotMapped, JsonIgnore]
	public PhaseSet RequiredPrimaryCurrentProbes
	{
		get {
			if (!IsTransformerRated)
				return PhaseSet.None;

			PhaseSet set = PhaseSet.None;
			if (CtPrimaryLabels.Phase1 != MeteredPhase.None)
				set |= PhaseSet.A;
			if (CtPrimaryLabels.Phase2 != MeteredPhase.None)
				set |= PhaseSet.B;
			if (CtPrimaryLabels.Phase3 != MeteredPhase.None)
				set |= PhaseSet.C;
			return set;
		}
	}

	/// <summary>
	/// Same rule, read from the CT secondary labels.
	/// </summary>
	[NotMapped, JsonIgnore]
	public PhaseSet RequiredSecondaryCurrentProbes
	{
		get {
			if (!IsTransformerRated)
				return PhaseSet.None;

			PhaseSet set = PhaseSet.None;
			if (CtSecondaryLabels.Phase1 != MeteredPhase.None)
				set |= PhaseSet.A;
			if (CtSecondaryLabels.Phase2 != MeteredPhase.None)
				set |= PhaseSet.B;
			if (CtSecondaryLabels.Phase3 != MeteredPhase.None)
				set |= PhaseSet.C;
			return set;
		}
	}
	#endregion

	#region Meter Channels
	[Required, JsonProperty] 
	public PhaseValueMapping<MeteredPhase> MeterVoltageLabels { get; internal set; } = 
		new PhaseValueMapping<MeteredPhase>();
	
	[Required, JsonProperty] 
	public PhaseValueMapping<MeteredPhase> MeterCurrentLabels { get; internal set; } = 
		new PhaseValueMapping<MeteredPhase>();
	
	[Required, JsonProperty] 
	public PhaseValueMapping<MeteredPhase> CtPrimaryLabels { get; internal set; } = 
		new PhaseValueMapping<MeteredPhase>();
	
	[Required, JsonProperty] 
	public PhaseValueMapping<MeteredPhase> CtSecondaryLabels { get; internal set; } = 
		new PhaseValueMapping<MeteredPhase>();
	
	[Required, JsonProperty] 
	public PhaseValueMapping<MeteredPhase> PtPrimaryLabels { get; internal set; } = 
		new PhaseValueMapping<MeteredPhase>();
	
	[Required, JsonProperty] 
	public PhaseValueMapping<MeteredPhase> PtSecondaryLabels { get; internal set; } = 
		new PhaseValueMapping<MeteredPhase>();
	#endregion

	#region Vector representations

	[Required, JsonProperty]
	public PhaseVectorMapping MeterVoltage { get; internal set; } = new PhaseVectorMapping();

	[Required, JsonProperty]
	public PhaseVectorMapping MeterCurrent { get; internal set; } = new PhaseVectorMapping();

	[Required, JsonProperty]
	public PhaseVectorMapping DriveVoltage { get; internal set; } = new PhaseVectorMapping();

	[Required, JsonProperty]
	public PhaseVectorMapping DriveCurrent { get; internal set; } = new PhaseVectorMapping();

	#endregion
	#region Readonly
	/// <summary>
	/// CustomName wins unless it is null, empty or whitespace; "  " falls back to Name.
	/// </summary>
	[NotMapped, JsonIgnore]
	public string LabelName => string.IsNullOrWhiteSpace(CustomName) ? Name : CustomName;

	/// <summary>
	/// The three labels are ORed as integers, so any phase with a non-zero label counts as a CT;
	/// this relies on MeteredPhase.None being zero.
	/// </summary>
	[NotMapped, JsonIgnore]
	public bool HasCts => IsTransformerRated &&
		((int)CtPrimaryLabels.Phase1 | (int)CtPrimaryLabels.Phase2 | (int)CtPrimaryLabels.Phase3) != 0;

	/// <summary>
	/// Mirrors HasCts over the PT primary labels, so it is true exactly when
	/// RequiredPrimaryVoltageProbes is not None.
	/// </summary>
	[NotMapped, JsonIgnore]
	public bool HasPts => IsTransformerRated &&
		((int)PtPrimaryLabels.Phase1 | (int)PtPrimaryLabels.Phase2 | (int)PtPrimaryLabels.Phase3) != 0;

	#endregion
	#endregion
	protected internal ServiceDescription()
	{
	}

	/// <summary>
	/// Seed constructor, also the one the services.json reader uses.
	/// </summary>
	public ServiceDescription(long id, string legacyId, string name, bool isTransformerRated, long? iecId = null)
	{
		// Only the foreign key of the IEC type is set here; the navigation itself is left unset,
		// and a null iecId means no IEC type.
		Id = id;
		LegacyId = legacyId;
		Name = name;
		IsTransformerRated = isTransformerRated;
		IecServiceTypeId = iecId;
		// The owned labels and vectors are seeded (or read) apart from the row itself.
		MeterVoltageLabels = MeterCurrentLabels = CtPrimaryLabels = CtSecondaryLabels = PtPrimaryLabels = PtSecondaryLabels = null;
		MeterVoltage = MeterCurrent = DriveVoltage = DriveCurrent = null;
	}
}
