/*
 * Named pit group, built either from its data-layer record or from an ID and a name.
 */
using TORLAFEN.API.Bases;

namespace TORLAFEN.API
{
   public class PitGroup : NamedObject
   {
      internal PitGroup(TORLAFEN.Data.PitGroup pg) : this(pg.ID, pg.Name)
      {
      }
      
      internal PitGroup(int id, string name) : base(id, name)
      {
      }
   }

   public class PitGroupList : NamedList<PitGroup>
   {
   }
}
