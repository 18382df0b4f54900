-- Rows of the dictionary database.
INSERT INTO Dict_Prop (PropId,PropName,StaticName) VALUES
(0,'经验','Exp'),
(1,'金币','Gold'),
(2,'元宝','Ruby'),
(3,'力量','STR'),
(4,'敏捷','AGI'),
(5,'智力','INT'),
(6,'物理攻击','PhyATK'),
(7,'法术攻击','MagATK'),
(8,'物理防御','PhyDEF'),
(9,'法术防御','MagDEF'),
(10,'生命','HP'),
(11,'物理暴击','PhyCrit'),
(12,'法术暴击','MagCrit'),
(13,'生命回复','HPResotre'),
(14,'能量回复','EnergyResotre'),
(15,'命中','Hit'),
(16,'闪避','EVA'),
(17,'物理穿透','PhyDEFIgnore'),
(18,'法术穿透','MagDEFIgnore'),
(19,'治疗提升','TreatUp'),
(20,'吸血等级','VamprieLevel'),
(21,'技能消耗降低','MaxEnergyLess'),
(22,'体力','Power'),
(26,'等级','Level'),
(33,'扫荡券','WipeOut'),
(34,'点金手次数','BuyMoney'),
(35,'购买体力次数','BuyPower'),
(59,'关卡重置次数','CopyReset'),
(60,'技能可升级次数','SkillUpgradeMax'),
(61,'技能升级可购买次数','SkillUpgradeBuy'),
(62,'购买技能点','BuySkillPoint'),
(63,'远征次数','YuanZheng'),
(64,'矿场次数','Mineral'),
(65,'高级附魔','AdvanceEnchant'),
(66,'膜拜次数','WorShipTimes'),
(67,'元宝膜拜','WorShipSwitch'),
(68,'扫荡十次','OneKeyTenth'),
(71,'神殿','Temple'),
(72,'矮人','Dwarf'),
(73,'戟','Halberd'),
(74,'诅咒','Curse'),
(75,'女武神','FemaleWarlord'),
(76,'购买竞技次数','BuyArenaTimes'),
(77,'体力恢复时间','RefreshPower'),
(78,'神秘商店刷新','ShopRe'),
(79,'远征商店刷新','YZShopRe'),
(80,'竞技商店刷新','PVPShopRe'),
(81,'地精商店刷新','GoblinShopRe'),
(82,'黑市商店刷新','BlackMarketRe'),
(83,'世界BOSS商店刷新','WorldBossShopRe'),
(84,'月卡','YK');

INSERT INTO Dict_Class (ClassId,ClassName,StaticName) VALUES
(0,'基础','Base'),
(2,'关卡','Copy'),
(10,'物品','Goods'),
(11,'英雄','Hero'),
(12,'试炼','HeroCopy'),
(18,'VIP','VIP'),
(19,'竞技场','PVP'),
(20,'普通关卡','NormalCopy'),
(22,'精英关卡','EliteCopy'),
(23,'限时关卡','TimeCopy'),
(24,'远征','LongCopy'),
(25,'矿场','Mineral'),
(26,'世界BOSS','WorldBoss');

INSERT INTO Dict_Career (CareerId,CareerName,StaticName) VALUES
(1,'力量','STRENGTH'),
(2,'敏捷','AGILITY'),
(3,'智力','INTELLIGENCE');

INSERT INTO Dict_Buff_Class (BCId,BCName,StaticName) VALUES
(1,'增益','Gain'),
(2,'减益','Debuff'),
(3,'控制','Control');

INSERT INTO Dict_Buff_Factor (BFId,BFName,StaticName) VALUES
(1,'护甲','ARMOR'),
(2,'最大生命','MAX_BLOOD'),
(3,'物理攻击','PHYSICS_POWER'),
(4,'法术攻击','MAGIC_POWER'),
(5,'法术暴击','MAGIC_CRIT'),
(6,'物理暴击','PHYSICS_CRIT'),
(7,'法术防御','MAGIC_DEFENCE'),
(8,'闪避','DODGE'),
(9,'敏捷','AGILITY'),
(10,'智力','INTELLIGENCE'),
(11,'力量','STRENGTH'),
(12,'吸血','BLOOD_SUCK'),
(13,'物理穿透','PHYSICS_PIERCE'),
(14,'法术穿透','MAGIC_PIERCE');

INSERT INTO Dict_Buff_Animation_Location (BALId,BALName,StaticName) VALUES
(1,'头顶','Head'),
(2,'身体','Body'),
(3,'脚下','Foot');

INSERT INTO Dict_Skill_Class (SCId,SCName,StaticName) VALUES
(1,'普通攻击','NORMAL_ATTACK'),
(2,'主动技能','ACTIVE_SKILL'),
(3,'被动技能','PASSIVE_SKILL'),
(4,'战前技能','BEFORE_BATTLE_SKILL');

INSERT INTO Dict_Skill_Target (STId,STName,StaticName) VALUES
(1,'敌方','Enemy'),
(2,'己方','Friend'),
(3,'自己','Self');

INSERT INTO Dict_Skill_Select_Target (SSTId,SSTName,StaticName) VALUES
(1,'最近','Nearest'),
(2,'随机','Random'),
(3,'血量最少','LowestHp');

INSERT INTO Dict_Skill_Export (SEId,SEName,StaticName) VALUES
(1,'物理伤害','PhyDamage'),
(2,'法术伤害','MagDamage'),
(3,'治疗','Heal');

INSERT INTO Dict_Skill_Triger (STId,STName,StaticName) VALUES
(1,'攻击时','OnAttack'),
(2,'受击时','OnHit'),
(3,'死亡时','OnDead');

INSERT INTO Dict_Skill_Offset (SOId,OffsetName,StaticName) VALUES
(1,'无','None'),
(2,'前方','Front');

INSERT INTO Dict_Skill_Range (SRId,SRName,StaticName) VALUES
(1,'单体','Single'),
(2,'范围','Area');

INSERT INTO Dict_Skill_Scale (SSId,SSName,StaticName) VALUES
(1,'正常','Normal'),
(2,'放大','Large');

INSERT INTO Dict_Skill_Visual (SVId,SVName,StaticName) VALUES
(1,'无','None'),
(2,'震屏','Shake');

INSERT INTO Dict_Skill_BeHit_Animation_Location (SBALId,SBALName,StaticName) VALUES
(1,'身体','Body'),
(2,'头顶','Head');

INSERT INTO Dict_Projectile_Trajectory (PTId,PTName,StaticName) VALUES
(1,'直线','Line'),
(2,'抛物线','Curve');

INSERT INTO Dict_Projectile_Collide (PCId,PCName,StaticName) VALUES
(1,'单体','Single'),
(2,'穿透','Through');

INSERT INTO Dict_Animation_Resource (ARId,ARName,ResUrl,AnimationTime,IsLoop) VALUES
(1,'刀光','Effect/effect_slash',0.5,0),
(2,'火球','Effect/effect_fireball',0.8,1),
(3,'受击','Effect/effect_hit',0.3,0);

INSERT INTO Dict_Denominator (DDId,DenominatorNum,Descs,StaticName) VALUES
(1,10000,'万分比','TenThousand'),
(2,100,'百分比','Hundred');

INSERT INTO Dict_DoWay (DoWayId,Name,Type,StaticName) VALUES
(1,'关卡掉落',1,'CopyDrop'),
(2,'商店购买',2,'Shop'),
(3,'合成',3,'Compound');

INSERT INTO Dict_FristName (Id,FristName,Sex) VALUES
(1,'逍遥','m'),
(2,'无忌','m'),
(3,'灵儿','f'),
(4,'若雪','f');

INSERT INTO Dict_FamilyName (Id,FamilyName) VALUES
(1,'李'),
(2,'张'),
(3,'慕容'),
(4,'欧阳');

INSERT INTO Dict_FilterWords (Id,Name,Level,IsChat,IsPlayerName) VALUES
(1,'外挂',1,1,1),
(2,'管理员',1,0,1);
