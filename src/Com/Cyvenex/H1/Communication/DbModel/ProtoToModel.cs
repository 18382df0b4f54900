/*
 * Converts protocol objects into the model types by reflection. Each public to... method creates a
 * new model and copies values across by member name; the list versions do the same for every
 * element. CopyFields matches each public instance field of the source to a writable public field
 * of the target, or else to a writable public property, and Convert adapts the value to the target
 * member's type. Source fields with no match are skipped.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using M = global::Com.Cyvenex.H1.DbModel;

namespace Com.Cyvenex.H1.Communication.DbModel
{
    public static class ProtoToModel
    {
        public static void CopyFields(object source, object target)
        {
            // A null source leaves the target unchanged.
            if (source == null) return;
            foreach (FieldInfo from in source.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                object value = from.GetValue(source);
                FieldInfo to = target.GetType().GetField(from.Name, BindingFlags.Public | BindingFlags.Instance);
                // Fields win over properties, and a readonly field is never written.
                if (to != null && !to.IsInitOnly)
                {
                    // continue stops a field match from also trying a property of the same name.
                    to.SetValue(target, Convert(value, to.FieldType));
                    continue;
                }
                PropertyInfo property = target.GetType().GetProperty(from.Name, BindingFlags.Public | BindingFlags.Instance);
                if (property != null && property.CanWrite)
                {
                    // Source properties are never read; only the source's public fields are
                    // copied.
                    property.SetValue(target, Convert(value, property.PropertyType));
                }
            }
        }

        private static object Convert(object value, Type type)
        {
            // Nulls, and values already assignable to the target type, are returned unchanged.
            if (value == null || type.IsInstanceOfType(value)) return value;
            // For a Nullable target such as int?, the conversion aims at the underlying int.
            Type target = Nullable.GetUnderlyingType(type) ?? type;
            if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(target))
            {
                // Example: a long 5 becomes int 5 for an int member, and an int 2 becomes the enum
                // member with value 2; Enum.ToObject is used because ChangeType does not convert
                // to enum types. A value outside the target's range throws OverflowException.
                return target.IsEnum ? Enum.ToObject(target, value) : System.Convert.ChangeType(value, target);
            }
            // Any other value, such as a nested object going into an unrelated class, converts to
            // null and is written as null.
            return null;
        }

        private static T To<T>(object source) where T : new()
        {
            if (source == null) return default(T);
            // T needs a public parameterless constructor, and each call builds a new instance.
            T result = new T();
            CopyFields(source, result);
            return result;
        }

        private static List<T> ToList<T>(IEnumerable source) where T : new()
        {
            List<T> result = new List<T>();
            // A null source gives an empty list, never null.
            if (source == null) return result;
            foreach (object item in source) result.Add(To<T>(item));
            return result;
        }

        /// <summary>
        /// Each single converter returns a new model filled from s, or default(T) when s is null.
        /// </summary>
        public static M.InstPlayer toInstPlayer(object s) { return To<M.InstPlayer>(s); }
        public static M.InstPlayerEconomy toInstPlayerEconomy(object s) { return To<M.InstPlayerEconomy>(s); }
        public static M.InstPlayerUserGuide toInstPlayerUserGuide(object s) { return To<M.InstPlayerUserGuide>(s); }
        public static M.InstPlayerHero toInstPlayerHero(object s) { return To<M.InstPlayerHero>(s); }
        public static M.InstHeroEquip toInstHeroEquip(object s) { return To<M.InstHeroEquip>(s); }
        public static M.InstPlayerExtendsProp toInstPlayerExtendsProp(object s) { return To<M.InstPlayerExtendsProp>(s); }
        public static M.DictHero toDictHero(object s) { return To<M.DictHero>(s); }
        public static M.DictRechargeType toDictRechargeType(object s) { return To<M.DictRechargeType>(s); }
        public static M.ActivityDefine toActivityDefine(object s) { return To<M.ActivityDefine>(s); }
        public static M.InstExpeditionPlayer toInstExpeditionPlayer(object s) { return To<M.InstExpeditionPlayer>(s); }
        public static M.InstExpeditionCopyPlayer toInstExpeditionCopyPlayer(object s) { return To<M.InstExpeditionCopyPlayer>(s); }
        public static M.PlatformRechargeLog toPlatformRechargeLog(object s) { return To<M.PlatformRechargeLog>(s); }
        /// <summary>
        /// The list converters map the elements in order; a null element becomes a default entry.
        /// </summary>
        public static List<M.InstPlayerCopy> toInstPlayerCopys(IEnumerable s) { return ToList<M.InstPlayerCopy>(s); }
        public static List<M.InstPlayerGoods> toInstPlayerGoodss(IEnumerable s) { return ToList<M.InstPlayerGoods>(s); }
        public static List<M.InstPlayerHero> toInstPlayerHeros(IEnumerable s) { return ToList<M.InstPlayerHero>(s); }
        public static List<M.InstHeroSkill> toInstHeroSkills(IEnumerable s) { return ToList<M.InstHeroSkill>(s); }
        public static List<M.InstHeroEquip> toInstHeroEquips(IEnumerable s) { return ToList<M.InstHeroEquip>(s); }
        public static List<M.InstPlayerMailbox> toInstPlayerMailboxs(IEnumerable s) { return ToList<M.InstPlayerMailbox>(s); }
        public static List<M.InstPlayerMailAccessory> toInstPlayerMailAccessorys(IEnumerable s) { return ToList<M.InstPlayerMailAccessory>(s); }
        public static List<M.DictSignInReward> toDictSignInRewards(IEnumerable s) { return ToList<M.DictSignInReward>(s); }
        public static List<M.InstPlayerTask> toInstPlayerTasks(IEnumerable s) { return ToList<M.InstPlayerTask>(s); }
        public static List<M.InstGameConfig> toInstGameConfigs(IEnumerable s) { return ToList<M.InstGameConfig>(s); }
        public static List<M.InstPlayerExtendsProp> toInstPlayerExtendsProps(IEnumerable s) { return ToList<M.InstPlayerExtendsProp>(s); }
        // A reply's drop is one kit of its goods.
        public static List<M.DictCopyDrop> toDictCopyDrops(IEnumerable<CopyDropItem> s) { List<M.DictCopyDrop> l = new List<M.DictCopyDrop>(); if (s != null) foreach (CopyDropItem d in s) l.Add(new M.DictCopyDrop { kitId = d.goodsId }); return l; }
        public static List<M.InstShopItem> toInstShopItems(IEnumerable s) { return ToList<M.InstShopItem>(s); }
        public static List<M.ActivityDefineTargetReward> toActivityDefineTargetRewards(IEnumerable s) { return ToList<M.ActivityDefineTargetReward>(s); }
        public static List<M.InstExpeditionMyHero> toInstExpeditionMyHeros(IEnumerable s) { return ToList<M.InstExpeditionMyHero>(s); }
    }
}
