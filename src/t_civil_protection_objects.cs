/*
 * Manages civil protection object rows together with each object's class-specific details entity
 * and its link rows. Static helpers find a details row's "_location_id" column, list objects
 * contained in a given object from five join entities, and count objects. New objects go through
 * AddNew and then CommitNew. Existing ones go through Load(id, out details) and then Save, and
 * Delete removes them. Each of these write paths runs inside the thread's transaction manager and
 * rolls back and rethrows on failure. LoadJoins builds raw SQL for the combined views, nesting
 * earlier joins in parentheses and ANDing optional filters.
 */
using System;
using System.Reflection;
using System.Text;
using System.Collections.Generic;

using MyGeneration.dOOdads;

namespace CivilProt
{
	public class t_civil_protection_objects : _t_civil_protection_objects
	{
		/// <summary>
		/// One contained object: detailsId is the key of its details row, and the other ids and the
		/// name come from the joined object row. Description is empty for radio links, radio
		/// equipments and mobile phones.
		/// </summary>
		public class ChildObject
		{
			public int detailsId;
			public int objectId;
			public int classId;
			public string objectName;
			public string description;
		}

		public t_civil_protection_objects()
		{
		}

        /// <summary>
        /// cpc_name is selected only when the class table is joined, as in LoadWithDetailsAndClass
        /// and LoadWithClassForAdminView.
        /// </summary>
        public static readonly string[] searchColumnNames = { "cpc_name", "cpo_name", "cpo_notes" };

		/// <summary>
		/// Alias that LoadJoins gives the container object's name when the class is a child class.
		/// </summary>
		public static string GetContainerColumnName()
		{
			return "container_name";
		}

		/// <summary>
		/// Returns -1 when details is null or has no location column. Otherwise it casts the stored
		/// value to int, so the column must hold a number.
		/// </summary>
		public static int GetLocationId(BusinessEntity details)
		{
			if (details == null) return -1;
			string locationIdColumn = GetLocationIdColumnName(details);
			if(locationIdColumn == null) return -1;
			return (int)details.GetColumn(locationIdColumn);
		}

		/// <summary>
		/// Details must not be null here. Returns false when no location column exists.
		/// </summary>
		public static bool SetLocationId(BusinessEntity details, int id)
		{
			string locationIdColumn = GetLocationIdColumnName(details);
			if (locationIdColumn == null) return false;
			details.SetColumn(locationIdColumn, id);
			return true;
		}

		/// <summary>
		/// Scans the columns in order and returns the first whose name ends with "_location_id",
		/// for example "mat_location_id". Returns null when none matches.
		/// </summary>
		public static string GetLocationIdColumnName(BusinessEntity details)
		{
			for (int i = 0; i < details.DefaultView.Table.Columns.Count; i++)
			{
				string columnName = details.DefaultView.Table.Columns[i].ColumnName;
				if (columnName.EndsWith("_location_id"))
				{
					return columnName;
				}
			}
			return null;
		}

		/// <summary>
		/// Runs five queries, each filtered on its own location id equal to objectId. Results are
		/// appended in a fixed order: materials, equipments, radio links, radio equipments, mobile
		/// phones. Returns an empty array when nothing is contained.
		/// </summary>
		public static ChildObject[] GetContainedObjects(int objectId)
		{
			List<ChildObject> childObjects = new List<ChildObject>();

			join_materials matlInfo = new join_materials();
			matlInfo.Where.Mat_location_id.Value = objectId;
			// The do/while reads the current row before MoveNext so the first row is kept, and the
			// Load guard keeps an empty result from being read.
			if (matlInfo.Query.Load())
			{
				do
				{
					ChildObject child = new ChildObject();
					child.detailsId = matlInfo.Mat_key;
					child.objectId = matlInfo.Cpo_key;
					child.classId = matlInfo.Cpo_cpc_id;
					child.objectName = matlInfo.Cpo_name;
					child.description = matlInfo.Mat_description;
					childObjects.Add(child);
					
				} while (matlInfo.MoveNext());
			}

			join_equipments eqpInfo = new join_equipments();
			eqpInfo.Where.Eqp_location_id.Value = objectId;
			if (eqpInfo.Query.Load())
			{
				do
				{
					ChildObject child = new ChildObject();
					child.detailsId = eqpInfo.Eqp_key;
					child.objectId = eqpInfo.Cpo_key;
					child.classId = eqpInfo.Cpo_cpc_id;
					child.objectName = eqpInfo.Cpo_name;
					child.description = eqpInfo.Eqp_description;
					childObjects.Add(child);

				} while (eqpInfo.MoveNext());
			}

			join_radio_links rlkInfo = new join_radio_links();
			rlkInfo.Where.Rlk_location_id.Value = objectId;
			if (rlkInfo.Query.Load())
			{
				do
				{
					ChildObject child = new ChildObject();
					child.detailsId = rlkInfo.Rlk_key;
					child.objectId = rlkInfo.Cpo_key;
					child.classId = rlkInfo.Cpo_cpc_id;
					child.objectName = rlkInfo.Cpo_name;
					child.description = "";
					childObjects.Add(child);

				} while (rlkInfo.MoveNext());
			}

			join_radio_equipments reqInfo = new join_radio_equipments();
			reqInfo.Where.Req_location_id.Value = objectId;
			if (reqInfo.Query.Load())
			{
				do
				{
					ChildObject child = new ChildObject();
					child.detailsId = reqInfo.Req_key;
					child.objectId = reqInfo.Cpo_key;
					child.classId = reqInfo.Cpo_cpc_id;
					child.objectName = reqInfo.Cpo_name;
					child.description = "";
					childObjects.Add(child);

				} while (reqInfo.MoveNext());
			}

			join_mobile_phones mphInfo = new join_mobile_phones();
			mphInfo.Where.Mph_location_id.Value = objectId;
			if (mphInfo.Query.Load())
			{
				do
				{
					ChildObject child = new ChildObject();
					child.detailsId = mphInfo.Mph_key;
					child.objectId = mphInfo.Cpo_key;
					child.classId = mphInfo.Cpo_cpc_id;
					child.objectName = mphInfo.Cpo_name;
					child.description = "";
					childObjects.Add(child);

				} while (mphInfo.MoveNext());
			}

			return childObjects.ToArray();
		}

		/// <summary>
		/// Cpo_key must already be loaded. Role and visibility links go first. Then come ward and
		/// specialisation links, when details has hsp_key or opd_key columns, and then the details
		/// row, so link rows are removed before the rows they point to. The object row goes last,
		/// all in one transaction.
		/// </summary>
		public void Delete(BusinessEntity details)
		{
			TransactionMgr mgr = TransactionMgr.ThreadTransactionMgr();
			try
			{
				mgr.BeginTransaction();

				j_individuals_roles rolesInfo = new j_individuals_roles();
				rolesInfo.Where.Jir_cpo_id.Value = Cpo_key;
				if (rolesInfo.Query.Load())
				{
					rolesInfo.DeleteAll();
					rolesInfo.Save();
				}

                j_object_visibility visInfo = new j_object_visibility();
                visInfo.Where.Ovs_cpo_id.Value = Cpo_key;
                if (visInfo.Query.Load())
                {
                    visInfo.DeleteAll();
                    visInfo.Save();
                }

				if (details != null)
				{
					if (details.DefaultView.Table.Columns.Contains("hsp_key"))
					{
						j_hospital_wards hwrInfo = new j_hospital_wards();
						hwrInfo.Where.Jhw_hsp_id.Value = (int)details.GetColumn("hsp_key");
						if (hwrInfo.Query.Load())
						{
							hwrInfo.DeleteAll();
							hwrInfo.Save();
						}
					}

					if (details.DefaultView.Table.Columns.Contains("opd_key"))
					{
						j_outpatient_depts_specs osdInfo = new j_outpatient_depts_specs();
						osdInfo.Where.Jos_opd_id.Value = (int)details.GetColumn("opd_key");
						if (osdInfo.Query.Load())
						{
							osdInfo.DeleteAll();
							osdInfo.Save();
						}
					}

					details.MarkAsDeleted();
					details.Save();
				}

				MarkAsDeleted();
				Save();

				mgr.CommitTransaction();
			}
			catch (Exception exc)
			{
				// On any failure the whole deletion is undone, the thread's manager is reset, and
				// the exception is rethrown.
				mgr.RollbackTransaction();
				TransactionMgr.ThreadTransactionMgrReset();
				throw exc;
			}
		}

		/// <summary>
		/// Cpo_cpc_id is not set here; the caller must set it, because CommitNew reads it to name
		/// the details key column. Details comes back null when the class has no details table.
		/// </summary>
		public void AddNew(int classId, out BusinessEntity details)
		{
			AddNew();
			details = CreateDetailsObject(classId);
			if (details != null)
			{
				details.AddNew();
			}
		}

		/// <summary>
		/// Saves the object first so that Cpo_key holds the stored key, then links and saves
		/// details. Wards and departments read hsp_key or opd_key from details, so details must be
		/// non-null and saved before them. Returns the new object key.
		/// </summary>
		public int CommitNew(Dictionary<object, object> municipalitySet,
			Dictionary<object, object> wards, Dictionary<object, object> depts, BusinessEntity details)
		{
			Cpo_last_update = DateTime.Now;

			TransactionMgr mgr = TransactionMgr.ThreadTransactionMgr();
			try
			{
				mgr.BeginTransaction();

				Save();
				if (details != null)
				{
					// For example a details prefix of "hsp" gives the column "hsp_cpo_id".
					string detailsIdColumn = sys_civil_protection_classes.GetDetailsPrefix(Cpo_cpc_id) + "_cpo_id";
					details.SetColumn(detailsIdColumn, Cpo_key);
					details.Save();
				}
				if (municipalitySet != null)
				{
					SaveVisibility(municipalitySet);
				}
				if (wards != null)
				{
					SaveWards(details, wards);
				}
				if (depts != null)
				{
					SaveDepts(details, depts);
				}
				mgr.CommitTransaction();
			}
			catch (Exception exc)
			{
				mgr.RollbackTransaction();
				TransactionMgr.ThreadTransactionMgrReset();
				throw exc;
			}

			return Cpo_key;
		}

		/// <summary>
		/// Sets an equality filter on cpo_key. Returns false when no row matches.
		/// </summary>
		public bool Load(int objectId)
		{
			Where.Cpo_key.Value = objectId;
            Where.Cpo_key.Operator = WhereParameter.Operand.Equal;
			return Query.Load();
		}

		/// <summary>
		/// Details is null when the class has no details table or no details row exists, even
		/// though the method still returns true.
		/// </summary>
		public bool Load(int objectId, out BusinessEntity details)
		{
			if (!Load(objectId))
			{
				details = null;
				return false;
			}
			details = LoadDetails(Cpo_cpc_id, objectId);
			return true;
		}

		/// <summary>
		/// Same order as CommitNew, but the details row already carries the object key, so none is
		/// written.
		/// </summary>
		public void Save(Dictionary<object, object> municipalitySet,
			Dictionary<object, object> wards, Dictionary<object, object> depts, BusinessEntity details)
		{
			TransactionMgr mgr = TransactionMgr.ThreadTransactionMgr();
			try
			{
				mgr.BeginTransaction();

				Cpo_last_update = DateTime.Now;
				Save();
				if (details != null)
				{
					details.Save();
				}
				if (municipalitySet != null)
				{
					SaveVisibility(municipalitySet);
				}
				if (wards != null)
				{
					SaveWards(details, wards);
				}
				if (depts != null)
				{
					SaveDepts(details, depts);
				}
				mgr.CommitTransaction();
			}
			catch (Exception exc)
			{
				mgr.RollbackTransaction();
				TransactionMgr.ThreadTransactionMgrReset();
				throw exc;
			}
		}

		/// <summary>
		/// A negative municipalityId counts every object. Otherwise it counts visibility rows for
		/// that municipality, for example 7 gives "... WHERE v.ovs_mnc_id=7;". Returns 0 when the
		/// load fails.
		/// </summary>
		public static int GetNumberOfObjects(int municipalityId)
		{
			string sqlQuery;
			if (municipalityId < 0)
			{
				sqlQuery = "SELECT Count(*) AS [count] FROM t_civil_protection_objects;";
			}
			else
			{
				sqlQuery = "SELECT Count(*) AS [count] FROM t_civil_protection_objects AS o LEFT JOIN j_object_visibility AS v ON o.cpo_key = v.ovs_cpo_id";
				if (municipalityId >= 0)
				{
					sqlQuery += " WHERE v.ovs_mnc_id=" + municipalityId;
				}
				sqlQuery += ";";
			}

			t_civil_protection_objects entity = new t_civil_protection_objects();
			if (entity.LoadFromRawSql(sqlQuery))
			{
				// Reads back the [count] alias from the single result row.
				return (int)entity.GetColumn("count");
			}
			else return 0;
		}

		/// <summary>
		/// Any negative id disables that filter. The class table is not joined.
		/// </summary>
		public bool LoadWithDetails(int municipalityId, int classId, int objectId)
		{
			return LoadJoins(municipalityId, classId, objectId, null, null, null, true, false);
		}

		/// <summary>
		/// Also selects c.cpc_name through the class table join.
		/// </summary>
		public bool LoadWithDetailsAndClass(int municipalityId, int classId, int objectId)
		{
			return LoadJoins(municipalityId, classId, objectId, null, null, null, true, true);
		}

		/// <summary>
		/// No details join and no class filter. The WHERE clause keeps objects updated before
		/// "after", and the ORDER BY with TOP returns up to count of the oldest of them.
		/// </summary>
		public bool LoadWithClassForAdminView(int municipalityId, int objectId, DateTime after, int count)
		{
			return LoadJoins(municipalityId, -1, objectId, "TOP " + count, 
				"o.cpo_last_update<#" + after.ToString("yyyy-MM-dd HH:mm:ss") + "#",
				"ORDER BY o.cpo_last_update ASC", false, true);
		}

		/// <summary>
		/// Case-insensitive suffix test: "Hsp_Key" is a system column and "hsp_name" is not.
		/// </summary>
		public static bool IsSystemColumn(string columnName)
		{
			string lowerName = columnName.ToLower();
			if (lowerName.EndsWith("_cpo_id")) return true;
			if (lowerName.EndsWith("_cpc_id")) return true;
			if (lowerName.EndsWith("_rls_id")) return true;
			if (lowerName.EndsWith("_ind_id")) return true;
			if (lowerName.EndsWith("_key")) return true;
			if (lowerName.EndsWith("_location_id")) return true;
			if (lowerName.EndsWith("_last_update")) return true;
			return false;
		}

		/// <summary>
		/// Always throws, naming the id and the mapped table.
		/// </summary>
		public void Throw(int objectId)
		{
			throw new Exception("Unknown object id=" + objectId + " in " + MappingName);
		}

		/// <summary>
		/// Negative ids skip their filters. Prefix goes right after SELECT, where is ANDed with the
		/// other conditions, and suffix is appended before the final semicolon.
		/// </summary>
		private bool LoadJoins(int municipalityId, int classId, int objectId,
			string prefix, string where, string suffix, bool joinDetails, bool joinClass)
		{
			string detailsTable = null;
			string detailsPrefix = null;
			bool isChild = false;

			if (joinDetails)
			{
				// Without a class the object is loaded to find it. This throws when both ids are
				// negative and returns false when the object does not exist. The found class id
				// also becomes a WHERE filter below.
				if (classId < 0)
				{
					if (objectId < 0)
					{
						throw new ArgumentException("Class and/or object id should be specified to query details");
					}
					t_civil_protection_objects posInfo = new t_civil_protection_objects();
					if (!posInfo.Load(objectId))
					{
						return false;
					}
					classId = posInfo.Cpo_cpc_id;
				}

				detailsTable = sys_civil_protection_classes.GetDetailsTable(classId);
				detailsPrefix = sys_civil_protection_classes.GetDetailsPrefix(classId);
				isChild = sys_civil_protection_classes.IsChild(classId);
				// A class without a details table falls back to the plain object query.
				if (detailsTable.Length == 0)
				{
					joinDetails = false;
				}
			}

			StringBuilder query = new StringBuilder();
			query.Append("SELECT");
			if (prefix != null)
			{
				query.Append(" ");
				query.Append(prefix);
			}
			query.Append(" o.*");
			if (joinDetails)
			{
				query.Append(", d.*");
				// this would override stupid d.cpo_name
				if (isChild)
				{
					// o2 is the container object, joined through the details row's location
					// column.
					query.Append(", o2.cpo_name AS " + GetContainerColumnName());
				}
			}
			if (joinClass)
			{
				query.Append(", c.cpc_name");
			}

			query.Append(" FROM ");

			// Counts one bracket per join and opens brackets-1 parentheses. Each join after the
			// first then closes the previous one, so earlier joins nest. With a municipality,
			// details, child and class, the query writes "(((" and three ") INNER JOIN" parts.
			int brackets = 0;
			if (municipalityId >= 0) ++brackets;
			if (joinDetails)
			{
				++brackets;
				if (isChild) ++brackets;
			}
			if (joinClass) ++brackets;
			if (brackets > 1) query.Append('(', brackets - 1);
			// Count tracks the joins already written, so only the first join omits the closing
			// parenthesis.
			int count = 0;
			query.Append("t_civil_protection_objects AS o");
			if (municipalityId >= 0)
			{
				if (count++ > 0) query.Append(")");
				query.Append(" INNER JOIN j_object_visibility AS j ON o.cpo_key = j.ovs_cpo_id");
			}
			if (joinDetails)
			{
				if (count++ > 0) query.Append(")");
				query.Append(" INNER JOIN ");
				query.Append(detailsTable);
				query.Append(" AS d ON o.cpo_key = d.");
				query.Append(detailsPrefix);
				query.Append("_cpo_id");
				if (isChild)
				{
					if (count++ > 0) query.Append(")");
					query.Append(" INNER JOIN t_civil_protection_objects AS o2 ON o2.cpo_key = d.");
					query.Append(detailsPrefix);
					query.Append("_location_id");
				}
			}
			if (joinClass)
			{
				if (count++ > 0) query.Append(")");
				query.Append(" INNER JOIN sys_civil_protection_classes AS c ON o.cpo_cpc_id = c.cpc_key");
			}

			// The first condition gets WHERE and later ones get AND. The order is municipality,
			// class, object, then the custom clause.
			bool whereAdded = false;
			if (municipalityId >= 0)
			{
				if (!whereAdded)
				{
					whereAdded = true;
					query.Append(" WHERE ");
				}
				else
				{
					query.Append(" AND ");
				}
				query.Append("j.ovs_mnc_id=");
				query.Append(municipalityId);
			}
			if (classId >= 0)
			{
				if (!whereAdded)
				{
					whereAdded = true;
					query.Append(" WHERE ");
				}
				else
				{
					query.Append(" AND ");
				}
				query.Append("o.cpo_cpc_id=");
				query.Append(classId);
			}
			if (objectId >= 0)
			{
				if (!whereAdded)
				{
					whereAdded = true;
					query.Append(" WHERE ");
				}
				else
				{
					query.Append(" AND ");
				}
				query.Append("o.cpo_key=");
				query.Append(objectId);
			}
			if (where != null)
			{
				if (!whereAdded)
				{
					whereAdded = true;
					query.Append(" WHERE ");
				}
				else
				{
					query.Append(" AND ");
				}
				query.Append(where);
			}

			if (suffix != null)
			{
				query.Append(" ");
				query.Append(suffix);
			}
			query.Append(";");

			// The result of running the built query is returned directly.
			return LoadFromRawSql(query.ToString());
		}

		/// <summary>
		/// Uppercases the first letter of the key column to match the generated Where property.
		/// Prefix "hsp" gives "hsp_cpo_id", then "Hhsp_cpo_id" after Insert, then "Hsp_cpo_id"
		/// after Remove. Returns null when the class has no details table or no row matches.
		/// </summary>
		private static BusinessEntity LoadDetails(int classId, int objectId)
		{
			BusinessEntity entity = CreateDetailsObject(classId);
			if (entity == null) return null;

			string prefix = sys_civil_protection_classes.GetDetailsPrefix(classId);
			string detailsIdColumn = prefix + "_cpo_id";
            detailsIdColumn = detailsIdColumn.Insert(0, detailsIdColumn[0].ToString().ToUpper());
            detailsIdColumn = detailsIdColumn.Remove(1, 1);

			// Reflection is used because the details type is only known at run time. It reads
			// Where, then the key parameter, then sets Value and an Equal operator, mirroring
			// Load(objectId).
			object where = entity.GetType().InvokeMember(
				"Where",
				BindingFlags.Instance | BindingFlags.Public | BindingFlags.GetProperty,
				null,
				entity,
				null);

			object detailsIdParameter = where.GetType().InvokeMember(
				detailsIdColumn,
				BindingFlags.Instance | BindingFlags.Public | BindingFlags.GetProperty,
				null,
				where,
				null);

            detailsIdParameter.GetType().InvokeMember(
                "Value",
                BindingFlags.Instance | BindingFlags.Public | BindingFlags.SetProperty,
                null,
                detailsIdParameter,
                new object[] { objectId });

            detailsIdParameter.GetType().InvokeMember(
                "Operator",
                BindingFlags.Instance | BindingFlags.Public | BindingFlags.SetProperty,
                null,
                detailsIdParameter,
                new object[] { WhereParameter.Operand.Equal });

            if (!entity.Query.Load()) return null;
			return entity;
		}

		/// <summary>
		/// Returns null when the class has no details table name.
		/// </summary>
		private static BusinessEntity CreateDetailsObject(int classId)
		{
            string detailsTableName = sys_civil_protection_classes.GetDetailsTable(classId);
			if (string.IsNullOrEmpty(detailsTableName))
			{
				return null;
			}

            return CreateDetailsEntity(detailsTableName);
        }

        private static BusinessEntity CreateDetailsEntity(string detailsTableName)
        {
            // The table name must match a class in this namespace, so "t_sport_facilities"
            // resolves to CivilProt.t_sport_facilities. Unknown names throw.
            Type detailsType = Type.GetType(typeof(t_civil_protection_objects).Namespace + "." + detailsTableName);
            if (detailsType == null)
            {
                throw new Exception("Unknown details table: " + detailsTableName);
            }
            return (BusinessEntity)Activator.CreateInstance(detailsType);
        }

		/// <summary>
		/// Replaces this object's visibility links with one row per dictionary key; the values are
		/// ignored. Keys must be boxed ints, and an empty dictionary leaves no links.
		/// </summary>
		private void SaveVisibility(Dictionary<object, object> municipalitySet)
		{
			j_object_visibility entity = new j_object_visibility();
			entity.Where.Ovs_cpo_id.Value = Cpo_key;
			if (entity.Query.Load())
			{
				entity.DeleteAll();
			}
            // Saved before adding rows, so the deletions are written before the same entity gains
            // new rows.
            entity.Save();
			foreach (object municipalityId in municipalitySet.Keys)
			{
                entity.AddNew();
				entity.Ovs_cpo_id = Cpo_key;
				entity.Ovs_mnc_id = (int)municipalityId;
			}
            entity.Save();
		}

		/// <summary>
		/// Same replace pattern, keyed on the details row's hsp_key, so details must have that
		/// column. Each value is a bed count for its ward.
		/// </summary>
		private void SaveWards(BusinessEntity details, Dictionary<object, object> wards)
		{
			j_hospital_wards entity = new j_hospital_wards();
			entity.Where.Jhw_hsp_id.Value = (int)details.GetColumn("hsp_key");
			if (entity.Query.Load())
			{
				entity.DeleteAll();
			}
            entity.Save();
			foreach (object wardId in wards.Keys)
			{
                entity.AddNew();
				entity.Jhw_hsp_id = (int)details.GetColumn("hsp_key");
				entity.Jhw_hwr_id = (int)wardId;
				object value = wards[wardId];
				if (value == null)
				{
					// A null bed count is written as an empty string through the string accessor
					// instead of a number.
					entity.s_Jhw_beds_number = string.Empty;
				}
				else
				{
					// Convert.ToInt16 turns "12" into 12 and throws for values outside the short
					// range.
					entity.Jhw_beds_number = Convert.ToInt16(value);
				}
			}
            entity.Save();
		}

		/// <summary>
		/// Same replace pattern keyed on opd_key. Each key is a specialisation id, and the values
		/// are ignored.
		/// </summary>
		private void SaveDepts(BusinessEntity details, Dictionary<object, object> depts)
		{
			j_outpatient_depts_specs entity = new j_outpatient_depts_specs();
			entity.Where.Jos_opd_id.Value = (int)details.GetColumn("opd_key");
			if (entity.Query.Load())
			{
				entity.DeleteAll();
			}
            entity.Save();
			foreach (object deptId in depts.Keys)
			{
                entity.AddNew();
				entity.Jos_opd_id = (int)details.GetColumn("opd_key");
				entity.Jos_ssd_id = (int)deptId;
			}
            entity.Save();
		}
	}
}
