/*
 * String tag names that the collision and trigger handlers compare with GameObject tags.
 */
namespace Assets.Sources.Location
{
    public class Tags
    {
        public static string HUMAN = "Human";
        
        public static string ARROW = "Arrow";

        public static string STONE = "Stone";

        public static string WOOD = "Wood";
    }
}
