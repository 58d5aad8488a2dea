/*
 * Holds a fixed notice message for the error view and always reports itself as an error.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using System;

namespace Zaldefen.Products.Tordenia.PmRemote.Controls.Graphs;

public class DataGraphErrorViewModel : ObservableObject, IGraphViewModel
{
  public string Message { get; }

  public bool IsError => true;

  /// <summary>
  /// Falls back to the Err_MissingData resource string.
  /// </summary>
  public DataGraphErrorViewModel() : this(Properties.Strings.Err_MissingData)
  {
    
  }

  public DataGraphErrorViewModel(String msg) => Message = msg;
}
