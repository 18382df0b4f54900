/*
 * Defines RankResult, a plain data holder whose constructor sets rank, nickname and damage
 * together.
 */
using Com.Cyvenex.H1.Communication;
using Com.Cyvenex.Phoenix.Tools;
using UnityEngine;
using bbproto;
using NetWork.Layer;

namespace UI
{
    public class RankResult
    {
        public RankResult(int a_rank, string a_nickName, int a_damage)
        {
            this.rank = a_rank;
            this.nickName = a_nickName;
            this.damage = a_damage;
        }
        public int rank;
        public string nickName;
        public int damage;
    }		
}
