/*
 * Hands out monster image file names in rotation for three groups. It keeps the last name returned
 * for each group in static fields, so each call advances from that name. An empty name marks a
 * group that has not been used yet, so the first call returns a fixed starting entry, and the end
 * of a list wraps back to index 0. The fourth getter shares group one's list and state with the
 * first getter, so calls to either advance the same rotation.
 */
using System;
using System.Collections.Generic;

namespace EvriNia.ViewModels.Common
{
    public static class MonsterImageSelector
    {
        /// <summary>
        /// These are fixed name lists; group two has four entries and the others have three.
        /// </summary>
        static List<string> monstersGroup1;
        static List<string> monstersGroup2;
        static List<string> monstersGroup3;
        /// <summary>
        /// Holds the last name returned for each group; String.Empty means no call has picked one
        /// yet.
        /// </summary>
        static string monsterGrp1;
        static string monsterGrp2;
        static string monsterGrp3;

        static MonsterImageSelector()
        {
            monstersGroup1 = new List<string> { "monster-01.png", "monster05.png", "monster07.png" };
            monstersGroup2 = new List<string> { "monster-02.png", "monster04.png", "monster08.png", "monster10.png" };
            monstersGroup3 = new List<string> { "monster-03.png", "monster06.png", "monster09.png" };
            monsterGrp1 = String.Empty;
            monsterGrp2 = String.Empty;
            monsterGrp3 = String.Empty;
        }

        public static string GetFirstMonsterTemplate()
        {
            if (String.IsNullOrEmpty(monsterGrp1))
            {
                // First initialization
                monsterGrp1 = monstersGroup1[0];
                return monsterGrp1;
            }
            // Get next monster
            var targetIndex = monstersGroup1.IndexOf(monsterGrp1) == (monstersGroup1.Count - 1) ? 0 : (monstersGroup1.IndexOf(monsterGrp1) + 1);
            monsterGrp1 = monstersGroup1[targetIndex];
            return monsterGrp1;
        }

        public static string GetSecondMonsterTemplate()
        {
            if (String.IsNullOrEmpty(monsterGrp2))
            {
                // First time initialization
                monsterGrp2 = monstersGroup2[0];
                return monsterGrp2;
            }
            // Get next monster
            var targetIndex = monstersGroup2.IndexOf(monsterGrp2) == (monstersGroup2.Count - 1) ? 0 : (monstersGroup2.IndexOf(monsterGrp2) + 1);
            monsterGrp2 = monstersGroup2[targetIndex];
            return monsterGrp2;
        }

        public static string GetThirdMonsterTemplate()
        {
            if (String.IsNullOrEmpty(monsterGrp3))
            {
                // First time initialization
                monsterGrp3 = monstersGroup3[0];
                return monsterGrp3;
            }
            // Get next monster
            var targetIndex = monstersGroup3.IndexOf(monsterGrp3) == (monstersGroup3.Count - 1) ? 0 : (monstersGroup3.IndexOf(monsterGrp3) + 1);
            monsterGrp3 = monstersGroup3[targetIndex];
            return monsterGrp3;
        }

        public static string GetFourthMonsterTemplate()
        {
            if (String.IsNullOrEmpty(monsterGrp1))
            {
                // First initialization
                monsterGrp1 = monstersGroup1[1];
                return monsterGrp1;
            }
            // Get next monster
            var targetIndex = monstersGroup1.IndexOf(monsterGrp1) == (monstersGroup1.Count - 1) ? 0 : (monstersGroup1.IndexOf(monsterGrp1) + 1);
            monsterGrp1 = monstersGroup1[targetIndex];
            return monsterGrp1;
        }
    }
}
