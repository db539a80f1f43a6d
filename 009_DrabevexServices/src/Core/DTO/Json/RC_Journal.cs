using System;

namespace DRABEVEX.Services.Core.DTO.Json
{
  /// <summary>
  /// Trieda pouzivana pre namapovanie nazvov poloziek typu RCJ* na Json vo volaniach privacy box service. 
  /// </summary>
  /// <remarks>
  /// Napr. RCJ_I zodpoveda inode prvku ktory je poslany ako .itemId v tejto triede.
  /// Nahradila povodnu ReferenceJ, ktora sa vsak este pouziva!
  /// </remarks>
  public class RC_Journal
  {
    /// <summary>
    /// inode pristupovaneho suboru typu Int64
    /// </summary>
    public string itemId { get; set; }

    /// <summary>
    /// Nazov pouzivatelom zvolenej akcie
    /// </summary>
    public string op { get; set; }
  }
}
