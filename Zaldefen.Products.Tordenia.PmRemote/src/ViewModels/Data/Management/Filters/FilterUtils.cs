/*
 * Turns user wildcard text into a SQL LIKE pattern.
 */
using System;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.Management.Filters;
static class FilterUtils
{
    /// <summary>
    /// For " ab*c?_ ", trimming and escaping give "%ab%c_[_]%". Literal % and _ are escaped before
    /// * and ? are mapped, so the wildcards this method creates stay live.
    /// </summary>
    public static string TranslateGlobToSql( string glob )
    {
        //% => [%]
        glob = glob.Trim( );
        glob = glob.Replace( "%", "[%]" );
        glob = glob.Replace( '*', '%' );

        // _ => [_]
        glob = glob.Replace( "_", "[_]" );
        glob = glob.Replace( '?', '_' );

        return "%" + glob + "%";
    }
}
