/*
 * Buckets replays by a normalized map name and returns one result per bucket that has replays,
 * plus a final entry holding every replay. alterMaps is a list of alias groups. The first entry of
 * each group is the name shown, so replays whose map file name matches any alias in a group share
 * one bucket. An exception is logged, and whatever list was built up to that point is returned.
 */
using SyriZa.Model.Helpers.Statistic.Model;
using SyriZa.Properties;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SyriZa.Model.Helpers.Statistic
{
    public class SByMap
    {
        public static List<SByMap_Result> Calculate(List<ReplayStatisticInfo> replays, List<List<string>> alterMaps)
        {
            var out_value = new List<SByMap_Result>();
            var mapList = new Dictionary<string, List<ReplayStatisticInfo>>();
            try
            {
                // Canonical names are added first so buckets come out in alias-list order; empty
                // ones are dropped later.
                if (alterMaps != null) // Если список карт задан заранее
                {
                    foreach (var v1 in alterMaps) // Всем картам присваиваем значения
                    {
                        var m1 = v1.FirstOrDefault();
                        if (!string.IsNullOrWhiteSpace(m1) && !mapList.ContainsKey(m1))
                        {
                            mapList.Add(m1, new List<ReplayStatisticInfo>());
                        }
                    }
                }

                // Each replay is keyed with case ignored, paths fixed and the path removed.
                foreach (var v1 in replays) // Проверяем каждое сохранение
                {
                    var key = FilterMapName(v1.map, alterMaps, true, true, true);

                    if (!mapList.ContainsKey(key))
                    {
                        mapList.Add(key, new List<ReplayStatisticInfo>());
                    }
                    mapList[key].Add(v1);

                }

                // Only buckets that got at least one replay become results.
                out_value = mapList.Where(w => (w.Value?.Count ?? 0) > 0).Select(s => new SByMap_Result(s.Key, s.Value)).ToList();

                // The all-maps entry is marked isFixed and gets the full input list, including
                // replays that matched no alias group.
                out_value.Add(new SByMap_Result(Resources.Any_Map, replays, true)); // Добавляем в самое включая файлы, что не подошли ни к одной категории
            }
            catch (Exception e)
            {
                ExceptionFunctions.Catch(e, "SByMap.Calculate");
            }

            return out_value;
        }
        /// <summary>
        /// The map path is first turned into backslash form. Its file name is then checked against
        /// every alias group without regard to case, and the first match replaces the path with
        /// that group's first entry. After that, repeated separators are collapsed. Lowercasing is
        /// applied only when no alias matched, so canonical names keep their case. Finally, only
        /// the file name part is kept.
        /// </summary>
        private static string FilterMapName(string original_map, List<List<string>> alterMaps, bool ignoreCase, bool fixPath, bool ignorePath)
        {
            string temp = original_map.Replace("/", "\\");
            bool finded = false;

            foreach (var v1 in alterMaps ?? new List<List<string>>())
            {
                if (v1.Count(c => c.ToLower() == FileDirectoryFunctions.GetFileName(temp).ToLower()) > 0) // Если был найден файл среди переменных по имени
                {
                    temp = v1.FirstOrDefault();
                    finded = true;
                    break;
                }
            }

            if (fixPath)
            {
                // Replacing in a loop collapses runs of any length; a run of four backslashes
                // becomes two, then one.
                while (temp.Contains(@"\\"))
                {
                    temp = temp.Replace(@"\\", @"\");
                }
                while (temp.Contains(@"//"))
                {
                    temp = temp.Replace(@"//", @"/");
                }
            }

            if (ignoreCase && !finded) // Если хоть 1 буква будет в другом регистре, то сохранение будет считаться как отдельная карта
            {
                temp = temp.ToLower();
            }

            if(ignorePath) // Убираем весь путь, оставляем только название карты
            {
                temp = FileDirectoryFunctions.GetFileName(temp);
            }

            return temp;
        }
    }
}
