-- Rows of the dictionary database.
INSERT INTO Dict_Search_Cost (SCId,STimes,CostClassId,CostPropId,CostNum) VALUES
(1,1,0,1,0),
(2,2,0,1,10),
(3,3,0,1,20),
(4,4,0,1,40),
(5,5,0,1,80);

INSERT INTO Dict_Mineral (MId) VALUES
(1),
(2),
(3);

INSERT INTO Dict_Arena_Reward (ARId,Type,Rank,RankMax,ClassId,ObjId,PropId,ValNum,ValType) VALUES
(1,1,1,1,0,0,2,200.0,'n'),
(2,1,2,10,0,0,2,100.0,'n'),
(3,1,11,100,0,0,2,50.0,'n');

INSERT INTO Dict_Box_Type (BTId,BoxClassId,BoxName,CoolingTime,FreeTimes,BuyDiscount,TenDesc,ShowVLId,OpenVLId,Denominator,TenDenominator,DayOddsDenominator,WeekOddsDenominator) VALUES
(1,1,'铜宝箱',600,5,100,'十连抽必得绿色装备',0,0,10000,10000,10000,10000),
(2,2,'金宝箱',86400,1,90,'十连抽必得英雄',0,0,10000,10000,10000,10000);

INSERT INTO Dict_Box_Cost (BCId,BTId,ClassId,ObjId,PropId,ValNum,ValMaxNum,ValType) VALUES
(1,1,0,0,1,10000.0,10000.0,'n'),
(2,2,0,0,2,280.0,280.0,'n');

INSERT INTO Dict_Box_Drop_GoodsType (BGTId,BTId,ClassId,ObjId,MinMolecule,MaxMolecule,Denominator) VALUES
(1,1,10,1,0,6000,10000),
(2,1,10,3,6000,10000,10000),
(3,2,11,2,0,10000,10000);

INSERT INTO Dict_Box_Drop (BDId,BTId,BGTId,ClassId,ObjId,PropId,ValNum,ValMaxNum,ValType,MinChargeOdds,MaxChargeOdds,MinTenOdds,MaxTenOdds) VALUES
(1,1,1,10,2001,0,1.0,1.0,'n',0,5000,0,5000),
(2,1,2,10,4001,0,1.0,3.0,'n',5000,10000,5000,10000),
(3,2,3,11,3001,0,5.0,10.0,'n',0,10000,0,10000);

INSERT INTO Dict_Box_Drop_Type_45 (BDTId,Times,BTId,BDRId,Denominator) VALUES
(1,10,2,1,10000);

INSERT INTO Dict_Box_Drop_45 (BDId,BDRId,ClassId,PropId,ObjId,Num,MinChargeOdd,MaxChargeOdd) VALUES
(1,1,11,0,4,1,0,10000);

INSERT INTO Dict_Box_Odds (BOId,BTId,ClassId,ObjId,PropId,ValNum,MaxValNum,ValType,Year,Month,Day,Week,MinMolecule,MaxMolecule) VALUES
(1,2,11,4,0,1.0,1,'n',0,0,0,0,0,500);

INSERT INTO Dict_Expedition_Box_Drop (EBDId,Type,ClassId,ObjId,PropId,ValNum,ValMaxNum,ValType,MinChargeOdds,MaxChargeOdds) VALUES
(1,'1',0,0,1,1000.0,3000.0,'n',0,10000),
(2,'2',10,5002,0,1.0,3.0,'n',0,10000);

INSERT INTO Dict_Random_Hero (RHId,BattlePos,Star,HeroId) VALUES
(1,1,1,1),
(2,2,1,2),
(3,3,1,3),
(4,1,1,4),
(5,2,1,5);

INSERT INTO Dict_Random_PVP (RPId,MinRank,MaxRank,LevNum) VALUES
(1,1,100,10),
(2,101,1000,5);

INSERT INTO Dict_Random_Quality (RQId,HeroId,MinLev,MaxLev,HQId) VALUES
(1,0,1,5,1),
(2,0,6,10,2);

INSERT INTO Dict_Random_Reward (RRId,Type,GoodsId,Num,Weight) VALUES
(1,1,5002,1,50),
(2,1,4001,2,50);

INSERT INTO Dict_Random_Star (RSId,LevNum,Star1Num,Star2Num,Star3Num,Star4Num,Star5Num) VALUES
(1,5,5,0,0,0,0),
(2,10,3,2,0,0,0);

INSERT INTO Dict_WorldBoss_Type (WTId,TypeDesc) VALUES
(1,'世界BOSS');

INSERT INTO Dict_WorldBoss_OpenTime (WOId,BeginMinute,EndMinute,WTId) VALUES
(1,720,750,1),
(2,1260,1290,1);

INSERT INTO Dict_WorldBoss_Lev (WLID,WTID,BossId,Lev,DayOfWeek,Year,Month,Day,Hp,PhyAtt,MagAtt,PhyDef,MagDef,PhyCrit,MagCrit,BossDesc) VALUES
(1,1,6,1,0,0,0,0,1000000,300.0,300.0,100.0,100.0,10.0,10.0,'星宿老怪丁春秋');

INSERT INTO Dict_WorldBoss_Rank_Reward (WRRId,WTId,RankBegin,RankEnd,ClassId,PropId,ObjId,ValNum) VALUES
(1,1,1,1,0,2,0,500),
(2,1,2,10,0,2,0,200),
(3,1,11,100,0,2,0,100);
