/*
 * Finds objects, individuals and role assignments whose fields contain the search text, ignoring
 * case under the current culture. The public Search methods choose which groups to search, then
 * call SearchInternal. SearchInternal clears the results and the shared state, runs ThreadProc on
 * a worker thread, and polls every 100 ms while pumping UI messages and driving a progress dialog
 * or a wait cursor. Once the worker is running, the two threads exchange msg, percents and abort
 * only inside lock(this). A worker exception is captured and rethrown on the calling thread after
 * the dialog closes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using System.Runtime.ExceptionServices;

namespace CivilProt
{
  internal class SearchEngine
  {
    public class ObjectInfo
    {
      public int id = -1;
      public int classId = -1;
      public string className = "";
      public string objectName = "";
      public string notes = "";
    };

    public class IndividualInfo
    {
      public int id = -1;
      public string firstName = "";
      public string lastName = "";
      public string roles = "";
    };

    public class RoleInfo
    {
      public int id = -1;
      public string firstName = "";
      public string lastName = "";
      public string role = "";
    };

    /// <summary>
    /// The worker fills these result lists. The Get methods return the same list objects, so the
    /// next search clears any list a caller still holds.
    /// </summary>
    List<ObjectInfo> objects = new List<ObjectInfo>();
    List<IndividualInfo> individuals = new List<IndividualInfo>();
    List<RoleInfo> roles = new List<RoleInfo>();
    string searchText;
    int municipalityId;
    int classId;
    ProgressDlg progressDlg;
    string msg;
    int percents;
    /// <summary>
    /// Set by the UI thread when the user cancels; the worker checks it once per class and once
    /// before each of the individual and role passes, then returns with partial results.
    /// </summary>
    bool abort;
    bool inObjects = true;
    bool inIndividuals = true;
    bool inRoles = true;
    /// <summary>
    /// These four flags are overwritten by every public Search method before SearchInternal runs.
    /// </summary>
    bool onlyContainers = false;
    ExceptionDispatchInfo error;

    private void ThreadProc()
    {
      Dictionary<int, List<string>> tables = new Dictionary<int, List<string>>();
      // steps is one per enabled group of individuals and roles, plus one per loaded class.
      // Example: with all groups on and 8 classes, steps is 10, and the third class reports 2 *
      // 100 / 10 = 20 percent.
      int steps = 0;
      int step = 0;
      if (inIndividuals)
      {
        steps++;
      }
      if (inRoles)
      {
        steps++;
      }

      if (inObjects)
      {
        // Builds a map from class id to that class's searchable field names; with classId 0 or
        // more, only that class's fields are loaded.
        sys_searchable_fields fields = new sys_searchable_fields();
        if (classId >= 0)
        {
          fields.Where.Ssf_cpc_id.Value = classId;
          fields.Where.Ssf_cpc_id.Operator = MyGeneration.dOOdads.WhereParameter.Operand.Equal;
        }
        if (fields.Query.Load())
        {
          do
          {
            List<string> flds;
            if (!tables.TryGetValue(fields.Ssf_cpc_id, out flds))
            {
              flds = new List<string>();
              tables.Add(fields.Ssf_cpc_id, flds);
            }
            string field = fields.Ssf_field;
            // A field ending in "_location_id" is searched through the column named by
            // t_civil_protection_objects.GetContainerColumnName instead.
            if (field.EndsWith("_location_id"))
            {
              field = t_civil_protection_objects.GetContainerColumnName();
            }
            flds.Add(field);
          }
          while (fields.MoveNext());
        }

        // Only enabled classes are scanned, narrowed to one class or to container classes when
        // asked.
        sys_civil_protection_classes classes = new sys_civil_protection_classes();
        if (classId >= 0)
        {
          classes.Where.Cpc_key.Value = classId;
        }
        if (onlyContainers)
        {
          classes.Where.Cpc_contains_objects.Value = true;
        }
        classes.Where.Cpc_enabled.Value = true;
        if (classes.Query.Load())
        {
          steps += classes.DefaultView.Table.Rows.Count;

          do
          {
            lock (this)
            {
              GenSearchMsg(classes.Cpc_name);
              percents = step * 100 / steps;
              if (abort)
              {
                return;
              }
            }
            List<string> flds;
            // A class with no searchable fields still counts as a step but is not scanned.
            if (tables.TryGetValue(classes.Cpc_key, out flds))
            {
              t_civil_protection_objects objs = new t_civil_protection_objects();
              if (objs.LoadWithDetails(municipalityId, classes.Cpc_key, -1))
              {
                do
                {
                  bool found = false;
                  // An object matches when the text of any listed field contains searchText; the
                  // first hit ends the field loop.
                  foreach (string field in flds)
                  {
                    if (objs.DefaultView.Table.Columns.Contains(field))
                    {
                      object val = objs.GetColumn(field);
                      if ((null != val) && (0 <= val.ToString().IndexOf(searchText, StringComparison.CurrentCultureIgnoreCase)))
                      {
                        found = true;
                        break;
                      }
                    }
                    else
                    {
                      // A configured field missing from the loaded columns throws on the worker
                      // thread; SearchInternal throws it again on the calling thread.
                      throw new Exception("Search field " + field + " for class " + classes.Cpc_name + " not found");
                    }
                  }
                  if (found)
                  {
                    ObjectInfo info = new ObjectInfo();
                    info.id = objs.Cpo_key;
                    info.classId = objs.Cpo_cpc_id;
                    info.className = classes.Cpc_name;
                    info.objectName = objs.Cpo_name;
                    info.notes = objs.Cpo_notes;
                    objects.Add(info);
                  }
                }
                while (objs.MoveNext());
              }
            }
            step++;
          }
          while (classes.MoveNext());
        }
      }

      if (inIndividuals)
      {
        join_irole_search individs = new join_irole_search();
        if (municipalityId >= 0)
        {
          individs.Where.Ivs_mnc_id.Value = municipalityId;
        }
        if (individs.Query.Load())
        {
          // Records the individuals already added, so a person found on several rows is listed
          // only once.
          Dictionary<int, object> ids = new Dictionary<int, object>();
          lock (this)
          {
            GenSearchMsg(sys_outputs.GetStr("SearchInIndividuals"));
            percents = step * 100 / steps;
            if (abort)
            {
              return;
            }
          }
          do
          {
            bool found = false;
            {
              // These fixed columns are searched; any of them missing from the loaded row set
              // throws.
              List<string> flds = new List<string>();
              flds.Add("ind_lastname");
              flds.Add("ind_name");
              flds.Add("ind_email");
              flds.Add("ind_home_phone");
              flds.Add("ind_work_phone");
              flds.Add("ind_cellphone");
              flds.Add("ind_work_cellphone");
              flds.Add("jir_cellphone");
              flds.Add("jir_phone");
              flds.Add("jir_email");
              foreach (string field in flds)
              {
                if (individs.DefaultView.Table.Columns.Contains(field))
                {
                  object val = individs.GetColumn(field);
                  if ((null != val) && (0 <= val.ToString().IndexOf(searchText, StringComparison.CurrentCultureIgnoreCase)))
                  {
                    found = true;
                    break;
                  }
                }
                else
                {
                  throw new Exception("Search field " + field + " in " + individs.GetType().Name + " not found");
                }
              }
            }
            if (found && !ids.ContainsKey(individs.Jir_ind_id))
            {
              IndividualInfo info = new IndividualInfo();
              info.id = individs.Jir_ind_id;
              info.firstName = individs.Ind_name;
              info.lastName = individs.Ind_lastname;
              info.roles = "";
              // A second query collects the person's distinct role names in ascending order and
              // joins them with "; ". Example: Driver and Medic give "Driver; Medic".
              join_irole_search roles = new join_irole_search();
              if (municipalityId >= 0)
              {
                roles.Where.Ivs_mnc_id.Value = municipalityId;
              }
              roles.Where.Jir_ind_id.Value = individs.Jir_ind_id;
              roles.Query.Distinct = true;
              roles.Query.AddResultColumn("rls_name");
              roles.Query.AddOrderBy("rls_name", MyGeneration.dOOdads.WhereParameter.Dir.ASC);
              if (roles.Query.Load())
              {
                do
                {
                  if (0 != info.roles.Length)
                  {
                    info.roles += "; ";
                  }
                  info.roles += roles.Rls_name;
                }
                while (roles.MoveNext());
              }
              individuals.Add(info);
              ids[individs.Jir_ind_id] = info;
            }
          }
          while (individs.MoveNext());
        }
        // The step counts even when the load returned no rows.
        step++;
      }

      if (inRoles)
      {
        join_irole_search roles = new join_irole_search();
        if (municipalityId >= 0)
        {
          roles.Where.Ivs_mnc_id.Value = municipalityId;
        }
        if (roles.Query.Load())
        {
          lock (this)
          {
            GenSearchMsg(sys_outputs.GetStr("SearchInRoles"));
            percents = step * 100 / steps;
            if (abort)
            {
              return;
            }
          }
          do
          {
            // Only rls_name is searched here, and every matching row becomes its own RoleInfo,
            // with no check for duplicates.
            bool found = false;
            {
              List<string> flds = new List<string>();
              flds.Add("rls_name");
              foreach (string field in flds)
              {
                if (roles.DefaultView.Table.Columns.Contains(field))
                {
                  object val = roles.GetColumn(field);
                  if ((null != val) && (0 <= val.ToString().IndexOf(searchText, StringComparison.CurrentCultureIgnoreCase)))
                  {
                    found = true;
                    break;
                  }
                }
                else
                {
                  throw new Exception("Search field " + field + " in " + roles.GetType().Name + " not found");
                }
              }
            }
            if (found)
            {
              RoleInfo info = new RoleInfo();
              info.id = roles.Jir_key;
              info.firstName = roles.Ind_name;
              info.lastName = roles.Ind_lastname;
              info.role = roles.Rls_name;
              this.roles.Add(info);
            }
          }
          while (roles.MoveNext());
        }
        step++;
      }
    }

    private void SearchInternal(Form owner, int municipalityId, int classId, string searchText)
    {
      // The parameters and reset state are stored before the thread starts, since the worker reads
      // them from these fields.
      this.searchText = searchText;
      this.municipalityId = municipalityId;
      this.classId = classId;

      objects.Clear();
      individuals.Clear();
      roles.Clear();
      msg = "";
      percents = 0;
      abort = false;
      error = null;
      progressDlg = null;
      WaitCursor waitCursor = null;

      // Without a class filter the search shows a progress dialog; with one it shows only a wait
      // cursor, and GenSearchMsg leaves out the found count.
      if (classId < 0)
      {
        progressDlg = new ProgressDlg(owner, sys_outputs.GetStr("SearchingDlg"));
      }
      else
      {
        waitCursor = new WaitCursor(owner);
      }
      // An exception would end the whole program on the worker, so it is kept for this thread.
      Thread thread = new Thread(delegate() { try { ThreadProc(); } catch (Exception e) { error = ExceptionDispatchInfo.Capture(e); } });
      thread.Start();

      // Each pass copies progress to the dialog under the lock and passes on its cancel request.
      // DoEvents keeps the UI responsive, and Join(100) waits up to 100 ms, ending the loop once
      // the worker has finished.
      for (; ; )
      {
        lock (this)
        {
          if (null != progressDlg)
          {
            // The dialog is updated, and first shown, only after the worker has posted a non-empty
            // message.
            if (0 < msg.Length)
            {
              progressDlg.SetProgress(percents);
              progressDlg.SetMessage(msg);
              if (null == progressDlg.Owner)
              {
                progressDlg.Show();
              }
              if (progressDlg.IsAbort())
              {
                abort = true;
              }
            }
          }
        }
        Application.DoEvents();
        if (thread.Join(100))
        {
          break;
        }
      }

      // The dialog and cursor are cleaned up before any rethrow. ExceptionDispatchInfo.Throw
      // raises the worker's exception with its original stack trace.
      if (null != progressDlg)
      {
        progressDlg.Close();
      }
      if (null != waitCursor)
      {
        waitCursor.Dispose();
      }
      if (null != error)
      {
        error.Throw();
      }
    }

    /// <summary>
    /// Called by the worker while it holds the lock. It formats the "SearchingIn" text with the
    /// given name and, without a class filter, adds the running total of all results.
    /// </summary>
    private void GenSearchMsg(string name)
    {
      msg = String.Format(sys_outputs.GetStr("SearchingIn"), name);
      if (classId < 0)
      {
        msg += "\n\n" + sys_outputs.GetStr("SearchFound") + ": " + (objects.Count + individuals.Count + roles.Count);
      }
    }

    public void SearchAll(Form owner, int municipalityId, string searchText)
    {
      inObjects = true;
      inIndividuals = true;
      inRoles = true;
      onlyContainers = false;
      SearchInternal(owner, municipalityId, -1, searchText);
    }

    public void SearchForObjects(Form owner, int municipalityId, string searchText)
    {
      inObjects = true;
      inIndividuals = false;
      inRoles = false;
      onlyContainers = false;
      SearchInternal(owner, municipalityId, -1, searchText);
    }

    public void SearchForContainerObjects(Form owner, int municipalityId, string searchText)
    {
      inObjects = true;
      inIndividuals = false;
      inRoles = false;
      onlyContainers = true;
      SearchInternal(owner, municipalityId, -1, searchText);
    }

    /// <summary>
    /// This is the only entry that passes a class id, which limits both the searchable fields and
    /// the classes scanned.
    /// </summary>
    public void SearchForObjectClass(Form owner, int municipalityId, int classId, string searchText)
    {
      inObjects = true;
      inIndividuals = false;
      inRoles = false;
      onlyContainers = false;
      SearchInternal(owner, municipalityId, classId, searchText);
    }

    /// <summary>
    /// Returns the live list; read it only after the search method has returned.
    /// </summary>
    public List<ObjectInfo> GetObjects()
    {
      return objects;
    }

    public List<IndividualInfo> GetIndividuals()
    {
      return individuals;
    }

    public List<RoleInfo> GetRoles()
    {
      return roles;
    }
  };
}
