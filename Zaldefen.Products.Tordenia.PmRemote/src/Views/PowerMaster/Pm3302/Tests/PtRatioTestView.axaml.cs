/*
 * Code-behind for the PT ratio screen, letting a button reset pan and zoom on its accuracy
 * parallelogram chart.
 */
using System;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using Avalonia.Interactivity;
using Zaldefen.Products.Tordenia.PmRemote.Controls.Graphs;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.PowerMaster.Pm3302.Tests
{
    public class PtRatioTestView : UserControl
    {
        internal PtAccuracyParallellogram Graph_AccuracyParallelogram;
        public PtRatioTestView()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            AvaloniaXamlLoader.Load(this);
        }
        /// <summary>
        /// Looks the chart up by name as a GraphBase on every click, and does nothing if no such
        /// control is found.
        /// </summary>
        private void BtnClick_ParallelogramReset(object sender, RoutedEventArgs e)
        {
            var graph = this.FindControl<GraphBase>("Graph_AccuracyParallelogram");
            graph?.ResetPanZoom();
        }
        /// <summary>
        /// The constructor's parameterless call binds to the private overload, so this one, which
        /// also caches the chart field, runs only when called explicitly.
        /// </summary>
        public void InitializeComponent(Boolean loadXaml = true)
        {
            if (loadXaml) AvaloniaXamlLoader.Load(this);
            this.Graph_AccuracyParallelogram = this.FindControl<Zaldefen.Products.Tordenia.PmRemote.Controls.Graphs.PtAccuracyParallellogram>("Graph_AccuracyParallelogram");
        }
    }
}
