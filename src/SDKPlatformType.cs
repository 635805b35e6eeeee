using System;

/// <summary>
/// Only yijie has an explicit value, 1; each later member is one more than the one before, so uc is
/// 2 and fanyou is 92. The numbers in the member comments follow this count, so a member inserted
/// anywhere but the end shifts every later value.
/// </summary>
[Flags]
public enum SDKPlatformType
{
	nosdk = 0,
	/// <summary>
	/// yijie	1
	/// 一接
	/// </summary>
	yijie = 1,
	/// <summary>
	/// uc	2
	/// UC
	/// </summary>
	uc,
	/// <summary>
	/// qianyou	3
	/// 谦游
	/// </summary>
	qianyou,
	/// <summary>
	/// baidu	4
	/// 百度
	/// </summary>
	baidu,
	/// <summary>
	/// LeWan  5
	/// 乐玩
	/// </summary>
	LeWan,
	/// <summary>
	/// caohua  6
	/// 草花
	/// </summary>
	caohua,
	/// <summary>
	/// ljapp  7
	/// 砾基
	/// </summary>
	ljapp,
	/// <summary>
	/// syg  8
	/// 溯源
	/// </summary>
	syg,
	/// <summary>
	/// youai  9
	/// 优爱
	/// </summary>
	youai2,
	/// <summary>
	/// tanwan  10
	/// 炭玩
	/// </summary>
	tanwan,
	/// <summary>
	/// OPPO  11
	/// OPPO
	/// </summary>
	OPPO,
	/// <summary>
	/// huawei  12
	/// 华为
	/// </summary>
	huawei,
	/// <summary>
	/// mi  13
	/// 小米
	/// </summary>
	mi,
	/// <summary>
	/// qihoo  14
	/// 奇虎360
	/// </summary>
	qihoo,
	/// <summary>
	/// Vivo  15
	///  Vivo
	/// </summary>
	Vivo,
	/// <summary>
	/// YSDK 16
	/// 腾讯YSDK
	/// </summary>
	YSDK,
	/// <summary>
	/// YY 17
	/// YY
	/// </summary>
	YY,
	/// <summary>
	/// WeiUU 18
	/// WeiUU
	/// </summary>
	WeiUU,
	/// <summary>
	/// papa 19
	/// PAPA
	/// </summary>
	papa,
	/// <summary>
	/// youai 20
	/// 友爱
	/// </summary>
	youai,
	/// <summary>
	/// gemjy 21
	/// 极御
	/// </summary>
	gemjy,
	/// <summary>
	/// sy4399 22
	/// 4399
	/// </summary>
	sy4399,
	/// <summary>
	/// douyu 23
	/// 斗鱼
	/// </summary>
	douyu,
	/// <summary>
	/// play800 24
	/// 也800
	/// </summary>
	play800,
	/// <summary>
	/// ireader	25
	/// 掌阅
	/// </summary>
	ireader,
	/// <summary>
	/// kuaiwan 26
	/// 快玩 
	/// </summary>
	kuaiwan,
	/// <summary>
	/// TT 27
	/// TT
	/// </summary>
	TT,
	/// <summary>
	/// qitian 28
	/// 奇天 
	/// </summary>
	qitian,
	/// <summary>
	/// ld9377 29
	/// 灵动9377
	/// </summary>
	ld9377,
	/// <summary>
	/// lewanand 30
	/// 乐玩安卓
	/// </summary>
	lewanand,
	/// <summary>
	/// hg6k 31
	/// 好贵那么远
	/// </summary>
	hg6k,
	/// <summary>
	/// shuowan	32
	/// 硕玩
	/// </summary>
	shuowan,
	/// <summary>
	/// xinyou	33
	/// 新游网
	/// </summary>
	xinyou,
	/// <summary>
	/// caohuauc 34
	/// 草花UC
	/// </summary>
	caohuauc,
	/// <summary>
	/// youai3 35
	/// 优爱3
	/// </summary>
	youai3,
	/// <summary>
	/// paojiao 36
	/// 跑到助手
	/// </summary>
	paojiao,
	/// <summary>
	/// aiqiyi 37
	/// 爱奇艺
	/// </summary>
	aiqiyi,
	/// <summary>
	/// leshi 38
	/// 乐视
	/// </summary>
	leshi,
	/// <summary>
	/// jinzhan 39
	/// 金蝉
	/// </summary>
	jinzhan,
	/// <summary>
	/// qitianLX 40
	/// 奇天联想
	/// </summary>
	qitianLX,
	/// <summary>
	/// qitianMI 41
	/// 奇天小米
	/// </summary>
	qitianMI,
	/// <summary>
	/// qitianWDJ 42
	/// 奇天豌豆荚
	/// </summary>
	qitianWDJ,
	/// <summary>
	/// huandong 43
	/// 唤动
	/// </summary>
	huandong,
	/// <summary>
	/// guaimao 44
	/// 拐猫
	/// </summary>
	guaimao,
	/// <summary>
	/// fengeiBD 45
	/// 烽鸽百度
	/// </summary>
	fengeiBD,
	/// <summary>
	/// fengeiUC 46
	/// 烽鸽UC
	/// </summary>
	fengeiUC,
	/// <summary>
	/// tanwanSDK 47
	/// 炭玩SDK
	/// </summary>
	tanwanSDK,
	/// <summary>
	/// bingniao 48
	/// 冰鸟
	/// </summary>
	bingniao,
	/// <summary>
	/// m5399 49
	/// 5399
	/// </summary>
	m5399,
	/// <summary>
	/// fengeiYSDK 50
	/// 烽鸽YSDK
	/// </summary>
	fengeiYSDK,
	/// <summary>
	/// meizu 51
	/// 魅族游戏
	/// </summary>
	meizu,
	/// <summary>
	/// AnySDK 52
	/// AnySDK
	/// </summary>
	AnySDK,
	/// <summary>
	/// qianyouyijie 53
	/// 谦游YSDK
	/// </summary>
	qianyouYSDK,

	/// <summary>
	/// yeshen 54
	/// 野神YSDK
	/// </summary>
	yeshen,	
	/// <summary>
	/// mianstore 55
	/// </summary>
	mianstore,	
	/// <summary>
	/// qure 56
	/// 曲儿
	/// </summary>
	qure,

	/// <summary>
	/// quyou 57
	/// 趣游
	/// </summary>
	quyou,
	/// <summary>
	/// jingqi 58
	/// 鲸骑
	/// </summary>
	jingqi,
    
	/// <summary>
	/// qipagp 59
	/// </summary>
	qipagp,

	/// <summary>
	/// lehaihai 60
	/// 乐嗨嗨
	/// </summary>
	lehaihai,

	/// <summary>
	/// qipa2 61
	/// 棋牌
	/// </summary>
	qipa2,

	/// <summary>
	/// s7725 62
	/// 7725
	/// </summary>
	s7725,

	/// <summary>
	/// jiumao 63
	/// 玖猫
	/// </summary>
	jiumao,

	/// <summary>
	/// yx7477 64
	/// 2333
	/// </summary>
	yx7477,

	/// <summary>
	/// youxun 65
	/// 优讯
	/// </summary>
	youxun,

	/// <summary>
	/// bimu 66
	/// 璧目
	/// </summary>
	bimu,

	/// <summary>
	/// kaixu 67
	/// 凯旭
	/// </summary>
	kaixu,

	/// <summary>
	/// wanyou 68
	/// 玩有有
	/// </summary>
	wanyou,

	/// <summary>
	/// qipa3 69
	/// 棋牌
	/// </summary>
	qipa3,

	/// <summary>
	/// t350 70
	/// 切换微信渠道
	/// </summary>
	t350,

	/// <summary>
	/// maowan 71
	/// 猫玩
	/// </summary>
	maowan,
	/// <summary>
	/// t7725 72
	/// 7725_2
	/// </summary>
	t7725,
	/// <summary>
	/// benmo 73
	/// 笨墨
	/// </summary>
	benmo,
	/// <summary>
	/// huanmei	74
	/// 欢美
	/// </summary>
	huanmei,
	/// <summary>
	/// weiou 75
	/// 微偶
	/// </summary>
	weiou,
	/// <summary>
	/// mgwin10 76
	/// 米格win10
	/// </summary>
	mgwin10,
	/// <summary>
	/// youmi 77
	/// 悠米
	/// </summary>
	youmi,
	/// <summary>
	/// muyu 78
	/// 木域
	/// </summary>
	muyu,
	/// <summary>
	/// mandong2 79
	/// 蔓洞YSDK
	/// </summary>
	mandong2,
	/// <summary>
	/// aowan2 80
	/// 木域 --> aowan2
	/// </summary>
	aowan2,
	/// <summary>
	/// mandong2YSDK 81
	/// 木域1 --> 蔓洞YSDK
	/// </summary>
	mandong2YSDK,
	/// <summary>
	/// kuibu 82
	/// 匡部
	/// </summary>
	kuibu,
	/// <summary>
	/// leciy	83 当乐
	/// </summary>
	leciy,
	/// <summary>
	/// leciy2MZ 84 当乐(mz)
	/// </summary>
	leciy2MZ,
	/// <summary>
	/// leciy2HW 85 当乐(hw)
	/// </summary>
	leciy2HW,
	/// <summary>
	/// leciy2vivo 86 当乐(vivo)
	/// </summary>
	leciy2vivo,
	/// <summary>
	/// leciy2JL 87 当乐(金立)
	/// </summary>
	leciy2JL,
	/// <summary>
	/// leciy2UC 88 当乐(UC)
	/// </summary>
	leciy2UC,
	/// <summary>
	/// leciy2OPPO 89 当乐(OPPO)
	/// </summary>
	leciy2OPPO,
	/// <summary>
	/// leciy2YSDK 90 当乐(YSDK)
	/// </summary>
	leciy2YSDK,
	/// <summary>
	/// quick	91
	/// </summary>
	quick,
	/// <summary>
	/// fanyou	92
	/// </summary>
	fanyou,
	Test,
}
