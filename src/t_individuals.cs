using System;
using System.Collections.Generic;

using MyGeneration.dOOdads;

namespace CivilProt
{
	/// <summary>
	/// Individual row plus helpers that save it together with the municipalities it is visible in.
	/// </summary>
	public class t_individuals : _t_individuals
	{
		public t_individuals()
		{
		}

		public bool Load(int individualId)
		{
			Where.Ind_key.Value = individualId;
			Where.Ind_key.Operator = WhereParameter.Operand.Equal;
			return Query.Load();
		}

		/// <summary>
		/// Returns the new individual key; the visibility rows are written in the same transaction.
		/// </summary>
		public int CommitNew(Dictionary<object, object> municipalitySet)
		{
			// Save gives Ind_key the generated key before the visibility rows are written.
			Save(municipalitySet);
			return Ind_key;
		}

		/// <summary>
		/// Like CommitNew for an existing individual; the stored municipality set is replaced.
		/// </summary>
		public void Save(Dictionary<object, object> municipalitySet)
		{
			TransactionMgr mgr = TransactionMgr.ThreadTransactionMgr();
			try
			{
				mgr.BeginTransaction();

				Save();
				SaveVisibility(municipalitySet);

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
		/// Deletes every existing visibility row of this individual, then inserts one per
		/// dictionary key; only the keys are used.
		/// </summary>
		private void SaveVisibility(Dictionary<object, object> municipalitySet)
		{
			j_individual_visibility entity = new j_individual_visibility();
			entity.Where.Ivs_ind_id.Value = Ind_key;
			if (entity.Query.Load())
			{
				entity.DeleteAll();
			}
			// The deletes are flushed before the new rows are added to the same entity.
			entity.Save();
			foreach (object municipalityId in municipalitySet.Keys)
			{
				entity.AddNew();
				entity.Ivs_ind_id = Ind_key;
				entity.Ivs_mnc_id = (int)municipalityId;
			}
			entity.Save();
		}
	}
}
