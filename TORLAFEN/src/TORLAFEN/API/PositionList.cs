/*
 * Basic list type that holds positions.
 */
using TORLAFEN.API.Bases;

namespace TORLAFEN.API
{
   public class PositionList : BasicList<Position>
   {
   }
}
