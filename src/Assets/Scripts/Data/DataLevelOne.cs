/*
 * Holds one level and its experience value as public fields.
 */
namespace belviren
{
    public class DataLevelOne {

        public int m_Level;
        public int m_Exp;

    }
}
