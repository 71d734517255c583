/*
 * Reads every row of the class table once into a static cache keyed by Cpc_key. The static getters
 * then answer from that cache through FindInfo, which throws for an unknown id. CheckCardinality
 * compares an object count against a class's limit, and Init, Get and Set bind a combo box to
 * enabled classes by key.
 */
using System;
using System.Collections.Generic;
using MyGeneration.dOOdads;

namespace CivilProt
{
	public class sys_civil_protection_classes : _sys_civil_protection_classes
	{
    #region Cached class info

    /// <summary>
    /// Filled once under a lock on itself and never refreshed. If the table yields no rows, the
    /// cache stays empty, so every lookup tries the load again and then throws.
    /// </summary>
    private static Dictionary<int, ClassInfo> cache = new Dictionary<int, ClassInfo>();

    private class ClassInfo
    {
      public string	name = "";
      public string	detailsTable = "";
      public string	detailsPrefix = "";
      public bool		container = false;
      public bool		child = false;
      public bool		leaf = false;
      public int	  cardinality = 0;
      public string	displayColumns = "";
    }

    public static string GetClassName(int id)
    {
      return FindInfo(id).name;
    }
    
    public static string GetDetailsTable(int id)
    {
      return FindInfo(id).detailsTable;
    }

    public static string GetDetailsPrefix(int id)
    {
      return FindInfo(id).detailsPrefix;
    }
    
    public static bool IsContainer(int id)
    {
      return FindInfo(id).container;
    }

    public static bool IsChild(int id)
    {
      return FindInfo(id).child;
    }

    public static bool IsLeaf(int id)
    {
      return FindInfo(id).leaf;
    }

    public static int GetCardinality(int id)
    {
      return FindInfo(id).cardinality;
    }

    public static string GetDisplayColumns(int id)
    {
      return FindInfo(id).displayColumns;
    }

    /// <summary>
    /// A cardinality of 0 or less means no limit. Only the class id is filtered, so objects in
    /// every municipality are counted. Example: a limit of 3 with 3 existing objects returns false
    /// and, if an owner is given, shows an error box.
    /// </summary>
    public static bool CheckCardinality(System.Windows.Forms.Form owner, int classId)
    {
      int cardinality = GetCardinality(classId);
      if (cardinality > 0)
      {
        t_civil_protection_objects obj = new t_civil_protection_objects();
        obj.Where.Cpo_cpc_id.Value = classId;
        obj.Query.CountAll = true;
        obj.Query.CountAllAlias = "count";
        obj.Query.Load();
        int count = (int)obj.GetColumn("count");
        if (count >= cardinality)
        {
          if (null != owner)
          {
            Utils.ErrorBox(owner, String.Format(sys_outputs.GetStr("ObjectCountLimit"), GetClassName(classId)), null);
          }
          return false;
        }
      }
      return true;
    }

    private static ClassInfo FindInfo(int id)
	  {
      LoadCache();
      ClassInfo	info;
      if (!cache.TryGetValue(id, out info))
      {
        throw new Exception("Unknown id=" + id + " in sys_civil_protection_classes");
      }
      return info;
	  }

    #endregion
       
    private static void LoadCache()
    {
      lock(cache)
      {
        if (cache.Count > 0)
        {
          return;
        }
        sys_civil_protection_classes	query = new sys_civil_protection_classes();
        if (query.Query.Load())
        {
          do
          {
            ClassInfo	info = new ClassInfo();
            info.name = query.Cpc_name;
            // When the string form of the column is empty, the field keeps its "" default; the
            // same applies to display columns below.
            if (query.s_Cpc_details_table != string.Empty)
            {
              info.detailsTable = query.Cpc_details_table;
            }
            info.detailsPrefix = query.Cpc_details_prefix;
            info.container = query.Cpc_contains_objects;
            info.child = query.Cpc_child_object;
            info.leaf = query.Cpc_is_leaf;
            info.cardinality = query.Cpc_cardinality;
            if (query.s_Cpc_display_columns != string.Empty)
            {
              info.displayColumns = query.Cpc_display_columns;
            }
            cache.Add(query.Cpc_key, info);
          }
          while (query.MoveNext());
        }
      }
    }
    
    //
    // ComboBox
    //
    
    public static void Init(System.Windows.Forms.ComboBox control, bool onlyContainers, bool onlyChilds)
	  {
      sys_civil_protection_classes query = new sys_civil_protection_classes();
      if (onlyContainers)
      {
        query.Where.Cpc_contains_objects.Value = true;
      }
      if (onlyChilds)
      {
        query.Where.Cpc_child_object.Value = true;
      }
      query.Where.Cpc_enabled.Value = true;
      query.Query.Load();
      // The sort is applied to the view after loading; Sorted is false so the combo box keeps the
      // view's order. The data source is assigned last, after the display and value members.
      query.Sort = "cpc_name ASC";
      control.Sorted = false;
      control.DisplayMember = "cpc_name";
      control.ValueMember = "cpc_key";
      control.DataSource = query.DefaultView;
	  }

	  /// <summary>
	  /// Returns -1 when nothing is selected.
	  /// </summary>
	  public static int Get(System.Windows.Forms.ComboBox control)
	  {
      if (null != control.SelectedValue)
      {
        return (int)control.SelectedValue;
      }
      return -1;
	  }

	  public static void Set(System.Windows.Forms.ComboBox control, int id)
	  {
      control.SelectedValue = id;
	  }
	}
}
