/*
 * Maps a mode text to a one-byte code, and cuts a value that holds a marker text down to one piece
 * of a split. Every code, compared text, array size and index comes from the resource readers, not
 * from literals.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.IO.MemoryMappedFiles;
using System.Security.Principal;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
namespace App.Automation{
 public sealed partial class DocumentScraper: IDisposable{
  static byte ParseModeCode(string mode){
   byte result;
   // A null mode and an unmatched mode both read offset 2640, so they get the same code.
   if(mode==null)
    result=(byte)ResourceBlobReader.ReadInt32(2640);
   else if(mode==StringResourceReader.ReadString(7621))
    result=(byte)ResourceBlobReader.ReadInt32(2628);
   else if(mode==StringResourceReader.ReadString(7630))
    result=(byte)ResourceBlobReader.ReadInt32(2632);
   else if(mode==StringResourceReader.ReadString(7647))
    result=(byte)ResourceBlobReader.ReadInt32(2636);
   else
    result=(byte)ResourceBlobReader.ReadInt32(2640);
   return result;
  }

  static string PickSplitPiece(string value){
   string result=value;
   if(value!=null&&value.Contains(StringResourceReader.ReadString(7656))){
    // The array's length, the slot that is filled and that slot's character are all read from
    // resources.
    char[] separators=new char[ResourceBlobReader.ReadInt32(2644)];
    separators[ResourceBlobReader.ReadInt32(2648)]=(char)ResourceBlobReader.ReadInt32(2652);
    // One split piece is picked by a stored index, while a null value or one without the marker
    // comes back unchanged.
    result=value.Split(separators)[
    ResourceBlobReader.ReadInt32(2656)];
   }
   return result;
  }
 }
}
