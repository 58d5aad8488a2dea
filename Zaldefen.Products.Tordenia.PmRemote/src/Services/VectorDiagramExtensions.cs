/*
 * Fills slots of a VectorDiagramViewModel from per-phase value sets, colours each phase from the
 * application settings, and redraws once at the end.
 */
using OxyPlot;

using Zaldefen.Common.Math;
using Zaldefen.Products.Tordenia.PmRemote.Controls.Graphs;
using Zaldefen.Products.Tordenia.PmRemote.Properties;
using ObveDex.Model;

namespace Zaldefen.Products.Tordenia.PmRemote.Services;

public static class VectorDiagramExtensions
{
	public static void SetVector(this VectorDiagramViewModel model, int index, string name, MagPhase value, bool enabled = true)
	{
		// A disabled phase leaves its slot as it was instead of clearing it.
		if (enabled)
			model.SetVector(index, name, value.Magnitude, value.Phase);
	}

	public static void SetVectorRange(this VectorDiagramViewModel model, IPhaseValueSet<MagPhase> magPhase, IPhaseValueSet<bool> enabled, IPhaseValueSet<string> names, IPhaseValueSet<int> index)
	{
		void SetPhase(PhaseIndex phase, string color)
		{
			SetVector(model, index[phase], names[phase], magPhase[phase], enabled[phase]);
			// The colour is set even for a disabled phase.
			model.SetColor(index[phase], OxyColor.Parse(color));
		}

		SetPhase(PhaseIndex.Phase1, Settings.Default.PhaseColorA);
		SetPhase(PhaseIndex.Phase2, Settings.Default.PhaseColorB);
		SetPhase(PhaseIndex.Phase3, Settings.Default.PhaseColorC);
		// One redraw covers all three phases.
		model.InvalidateGraph();
	}
}
