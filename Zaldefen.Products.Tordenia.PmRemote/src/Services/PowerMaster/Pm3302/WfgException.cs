/*
 * Turns a waveform-generator status bit mask into an exception. It records which phases had a bad
 * voltage or current amplitude or angle, plus a deduplicated set of localized error texts. The
 * phase sets are filled from every matching flag, while the texts follow a priority order set in
 * the status constructor.
 */
using ObveDex.Model;
using Zaldefen.Products.Tordenia.PmRemote.Properties;

namespace Zaldefen.Products.Tordenia.PmRemote.Services.PowerMaster.Pm3302;

public class WfgException : PowermasterException
{
   public I3302PhantomLoadProvider.WfgStatus Code { get; }
   public PhaseSet BadVoltageAmplitudes { get; }

   public PhaseSet BadVoltageAngles { get; }

   public PhaseSet BadCurrentAmplitudes { get; }

   public PhaseSet BadCurrentAngles { get; }


   /// <summary>
   /// Read-only view of the internal set. It stays empty, and Code keeps its default, when any
   /// constructor other than the status one is used.
   /// </summary>
   public IReadOnlyCollection<string> LocalizedErrors => localizedErrors;

   readonly HashSet<string> localizedErrors = new HashSet<string>();

   public WfgException()
   {
   }

   public WfgException( string message ) : base( message )
   {
   }

   public WfgException( string message, Exception inner ) : base( message, inner )
   {
   }

   public WfgException( I3302PhantomLoadProvider.WfgStatus code ) : base( $"WFG Response Code {code}" )
   {
      Code = code;

      // Phase marks are collected before any early return, so they are complete even when only one
      // text is kept. For example, VA_AMPLITUDE with VC_AMPLITUDE gives BadVoltageAmplitudes of A
      // and C.
      if ( code.HasFlag( I3302PhantomLoadProvider.WfgStatus.VA_AMPLITUDE ) )
         BadVoltageAmplitudes |= PhaseSet.A;

      if ( code.HasFlag( I3302PhantomLoadProvider.WfgStatus.VB_AMPLITUDE ) )
         BadVoltageAmplitudes |= PhaseSet.B;

      if ( code.HasFlag( I3302PhantomLoadProvider.WfgStatus.VC_AMPLITUDE ) )
         BadVoltageAmplitudes |= PhaseSet.C;

      if ( code.HasFlag( I3302PhantomLoadProvider.WfgStatus.VA_ANGLE ) )
         BadVoltageAngles |= PhaseSet.A;

      if ( code.HasFlag( I3302PhantomLoadProvider.WfgStatus.VB_ANGLE ) )
         BadVoltageAngles |= PhaseSet.B;

      if ( code.HasFlag( I3302PhantomLoadProvider.WfgStatus.VC_ANGLE ) )
         BadVoltageAngles |= PhaseSet.C;

      if ( code.HasFlag( I3302PhantomLoadProvider.WfgStatus.IA_AMPLITUDE ) )
         BadCurrentAmplitudes |= PhaseSet.A;

      if ( code.HasFlag( I3302PhantomLoadProvider.WfgStatus.IB_AMPLITUDE ) )
         BadCurrentAmplitudes |= PhaseSet.B;

      if ( code.HasFlag( I3302PhantomLoadProvider.WfgStatus.IC_AMPLITUDE ) )
         BadCurrentAmplitudes |= PhaseSet.C;

      if ( code.HasFlag( I3302PhantomLoadProvider.WfgStatus.IA_ANGLE ) )
         BadCurrentAngles |= PhaseSet.A;

      if ( code.HasFlag( I3302PhantomLoadProvider.WfgStatus.IB_ANGLE ) )
         BadCurrentAngles |= PhaseSet.B;

      if ( code.HasFlag( I3302PhantomLoadProvider.WfgStatus.IC_ANGLE ) )
         BadCurrentAngles |= PhaseSet.C;

      // External-source flags are checked first and can combine with each other; if any of them is
      // set, all remaining checks are skipped.
      if ( code.HasFlag( I3302PhantomLoadProvider.WfgStatus.WFG_EXTERN_VOLAGE ) )
         localizedErrors.Add( Strings.Dlg_ErrWfgExternVoltage );


      if ( code.HasFlag( I3302PhantomLoadProvider.WfgStatus.WFG_EXTERN_CURRENT ) )
         localizedErrors.Add( Strings.Dlg_ErrWfgExternCurrent );


      if ( code.HasFlag( I3302PhantomLoadProvider.WfgStatus.WFG_EXTERN_SIGNAL ) )
         localizedErrors.Add( Strings.Dlg_ErrWfgExternSignal );


      // Example: WFG_EXTERN_CURRENT together with THD_ERROR_FLAG keeps only the external-current
      // text.
      if ( localizedErrors.Count > 0 )
         return; // done

      // THD, overdrive and no-signal are each exclusive, checked in that order, and the first one
      // found is the only text kept. So THD_ERROR_FLAG with NO_AC_POWER yields only the THD text.
      if ( code.HasFlag( I3302PhantomLoadProvider.WfgStatus.THD_ERROR_FLAG ) )
      {
         localizedErrors.Add( Strings.Dlg_ErrWfgThd );
         return;
      }

      if ( code.HasFlag( I3302PhantomLoadProvider.WfgStatus.OVERDRIVE_ERROR_FLAG ) )
      {
         localizedErrors.Add( Strings.Dlg_ErrWfgOverdrive );
         return;
      }

      if ( code.HasFlag( I3302PhantomLoadProvider.WfgStatus.NO_SIGNAL ) )
      {
         localizedErrors.Add( Strings.Dlg_ErrWfgNoSignal );
         return;
      }

      // The remaining flags accumulate, so NO_AC_POWER with BAD_CHANNEL gives two texts. These
      // checks are reached only when none of the earlier flags matched.
      if ( code.HasFlag( I3302PhantomLoadProvider.WfgStatus.NO_AC_POWER ) )
         localizedErrors.Add( Strings.Dlg_ErrWfgNoAuxPower );


      if ( code.HasFlag( I3302PhantomLoadProvider.WfgStatus.BAD_CHANNEL ) )
         localizedErrors.Add( Strings.Dlg_ErrWfgBadChannel );


      if ( code.HasFlag( I3302PhantomLoadProvider.WfgStatus.UNSUPPORTED ) )
         localizedErrors.Add( Strings.Dlg_ErrWfgUnsupported );


      if ( code.HasFlag( I3302PhantomLoadProvider.WfgStatus.CMUX_ERROR ) )
         localizedErrors.Add( Strings.Dlg_ErrWfgCmux );


      if ( code.HasFlag( I3302PhantomLoadProvider.WfgStatus.STEPPING_I ) )
         localizedErrors.Add( Strings.Dlg_ErrWfgStepping );


      if ( code.HasFlag( I3302PhantomLoadProvider.WfgStatus.COMM_FAILED ) )
         localizedErrors.Add( Strings.Dlg_ErrWfgCommFailed );
   }
}
