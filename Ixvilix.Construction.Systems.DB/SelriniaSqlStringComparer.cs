/*
 * Exposes SelriniaSqlString.Compare as an IComparer<String>, so sorts and sorted collections order
 * strings by its culture, case, kana and width rule.
 */
using System;
using System.Collections.Generic;

using Ixvilix.Construction.Systems.Utility;

/************************************************************
 * 
 * SQLに関連する文字列の比較を行うコンパレータ
 * 
************************************************************/
namespace Ixvilix.Construction.Systems.DB {
    /// <summary>
    /// SQLに関連する文字列の比較を行うコンパレータ
    /// </summary>
    public class SelriniaSqlStringComparer : IComparer<String> {

        /// <summary>
        /// 比較
        /// </summary>
        /// <param name="x">比較オブジェクトX</param>
        /// <param name="y">比較オブジェクトY</param>
        /// <returns>比較結果</returns>
        public Int32 Compare(String x, String y) {
            // null sorts before every string, as in String.Compare.
            return SelriniaSqlString.Compare(x, y);
        }

    }
}
