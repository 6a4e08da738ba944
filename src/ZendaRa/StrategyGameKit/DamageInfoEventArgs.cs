/*
 * Event arguments holding a DamageInfo, set at construction or later through
 * UpdateDamageInfoEventArgs, which replaces the held reference.
 */
using UnityEngine;
using Helper;
using System;

namespace ZendaRa.StrategyGameKit
{
	/// <summary>
	/// real damage info
	/// </summary>
    public class DamageInfoEventArgs : EventArgs
    {
        public DamageInfoEventArgs()
        {}

        public DamageInfoEventArgs(DamageInfo damageInfo)
        {
            DamageInfo = damageInfo;
        }

        public DamageInfo DamageInfo { get; protected set; }

        public virtual void UpdateDamageInfoEventArgs(DamageInfo damageInfo)
        {
            DamageInfo = damageInfo;
        }
    }
}
