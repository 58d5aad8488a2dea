namespace Tordenia.Comm.Zif
{
  public class SocketDef
  {
    public string Def_Name { get; set; }
    public string Socket_Form { get; set; }
    public string Socket_Type { get; set; }

    /// <summary>
    /// Each mask is field 1 of the comma-split line for its letter, and each bit set is field 2.
    /// </summary>
    public string A_Mask { get; set; }
    public string A_Bit_Set { get; set; }

    public string B_Mask { get; set; }
    public string B_Bit_Set { get; set; }

    public string C_Mask { get; set; }
    public string C_Bit_Set {get; set; }

    public string D_Mask { get; set; }
    public string D_Bit_Set { get; set; }

    public string E_Mask { get; set; }
    public string E_Bit_Set { get; set; }

    public string F_Mask { get; set; }
    public string F_Bit_Set { get; set; }

    public string G_Mask { get; set; }
    public string G_Bit_Set { get; set; }

    public string I_Line { get; set; }

  }
}
