using C1.Win.C1Report;
using C1.Win.ElteRo.Util;
using System;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Collections;
using System.Windows.Forms.Design;

namespace C1.Win.ElteRo
{
	using C1Report = C1.Win.C1Report.C1Report;

	public class UndoStack
	{
		/// <summary>
		/// When this is reached, the oldest snapshot is dropped.
		/// </summary>
		private const int MaxLevels = 12;
		private ElteRo _owner;
		private ArrayList _states;
		private int _index;
		private bool _enabled;
		internal UndoStack(ElteRo owner)
		{
			_owner = owner;
			_states = new ArrayList();
			_enabled = true;
		}

		public bool Enabled
		{
			get { return _enabled; }
			set
			{
				if (value != _enabled)
				{
					_enabled = value;
					// Changing Enabled drops all history, so undo never mixes states from before
					// and after.
					Clear();
				}
			}
		}
		public void Clear()
		{
			_states.Clear();
			// _index is the number of states before the current edit. It equals Count when nothing
			// has been undone since the last save.
			_index = 0;
		}

		public bool CanUndo
		{
			get
			{
				if (!_enabled || _owner.Report == null) return false;
				return _index > 0;
			}
		}
		public bool Undo()
		{
			// check if the stack is empty or we are at its beginning
			if (!CanUndo) return false;

			// make up for SaveState after the last Undo: the current state is saved and becomes the
			// last entry, even when the oldest one was dropped to make room
			if (_index == _states.Count)
			{
				SaveState();
				_index = _states.Count - 1;
			}

			// Undo
			_index--;
			RestoreState(_index);
			return true;
		}

		public bool CanRedo
		{
			get
			{
				if (!_enabled || _owner.Report == null) return false;
				// The last entry is the current state, so redo is possible only below Count - 1.
				return _index < _states.Count - 1;
			}
		}
		public bool Redo()
		{
			// check if the stack is empty or we are at its end
			if (!CanRedo) return false;

			// Redo
			_index++;
			RestoreState(_index);
			return true;
		}

		public bool SaveState()
		{
			// don't do anything if disabled
			if (!_enabled) return false;

			// don't do anything when we are in design mode
			if (_owner.Report == null) return false;

			// clear all redo levels
			while (_states.Count > _index)
			{
				_states.RemoveAt(_states.Count - 1);
			}

			// limit number of undo levels
			while (_states.Count >= MaxLevels)
			{
				_states.RemoveAt(0);
			}

			// save report state
			C1Report report = new C1Report();
			// A deep copy is stored so later edits do not change the snapshot.
			report.CopyFrom(_owner.Report);
			_states.Add(report);
			_index = _states.Count;
			return true;
		}

		private bool RestoreState(int index)
		{
			// sanity
			if (index < 0 || index >= _states.Count) return false;

			// don't do anything in design mode
			if (_owner.Report == null) return false;

			// Undo
			_owner.mx();
			_owner.Report.CopyFrom((C1Report)_states[index]);
			_owner.nh();
			_owner.Invalidate();
			_owner.md();

			// done
			return true;
		}
	}
}
