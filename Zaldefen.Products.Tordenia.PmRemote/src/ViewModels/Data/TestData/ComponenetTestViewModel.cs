/*
 * Extends the meter test report view model with the id of a component master test record, which
 * LoadMasterComponenetTestRecord copies from the record it is given.
 */
using System.Diagnostics.CodeAnalysis;
using Newtonsoft.Json.Linq;

using Avalonia.Collections;
using Avalonia.Collections;

using Microsoft.EntityFrameworkCore;

using Zaldefen.Common.Util;
using Zaldefen.Mvvm.Services.Dialog;
using Zaldefen.Mvvm.ViewModel;
using ObveDex.Data.Entities.Componants;
using ObveDex.Data.EfCore;
using Zaldefen.Products.Tordenia.PmRemote.Design;
using Zaldefen.Products.Tordenia.PmRemote.Design.Services;
using Zaldefen.Products.Tordenia.PmRemote.Design.Services.Data;

using Avalonia.Collections;
using ObveDex.Data.Entities.Sites.Components;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.TestData.Reports;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.TestData
{
    public class ComponenetTestViewModel : MeterTestReportViewModel
    {

        /// <summary>
        /// Stays 0 until a record is loaded.
        /// </summary>
        public long CompMasterTestRecordID { get; set; } = 0;

        /// <summary>
        /// Only the record's Id is copied, and a null record throws; derived classes can override
        /// this to load more.
        /// </summary>
        public virtual void LoadMasterComponenetTestRecord(PrmComponentMasterTestRecord record)
        {
            this.CompMasterTestRecordID = record.Id;
        }
    }
}
