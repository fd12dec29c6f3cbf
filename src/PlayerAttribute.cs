/*
 * Per-run player state. ResetAttribute sets the starting values, and UpdateAttribute is called
 * each frame to regenerate energy. Setting Armor notifies Player.self to change clothes, and
 * setting CurCoin also raises the score from Player.self.playTime, so Player.self must exist
 * before either setter runs. Unlike the item classes, none of this state is persisted.
 */
using UnityEngine;

public class PlayerAttribute {
    //血量
    private int armor;
    //能量
    private float energy;
    //当前金币
    private int curCoin;
    //当前得分
    private float curScore;
    //当前距离
    private float curDistance;
    //变色锁定状态
    private bool colorCrystal;
    //是否可以复活
    private bool revivable;
    //玩家倍数
    private int multiplier;
    //能量恢复时间
    private float energyRecoverTime;

    public PlayerAttribute() {

    }
    //重置玩家属性
    public void ResetAttribute() {
        //设置初始生命力为1加上装备的将提升的生命力
        this.Armor = 1 + UpgradeItem.vitalIncrease[UpgradeItem.GetLevelById("20001")];
        //能量为100
        energy = 100;
        //金币为0
        curCoin = 0;
        //得分为0
        curScore = 0;
        //距离为0
        curDistance = 0;
        //能量恢复时间1秒
        energyRecoverTime = 1;
        //设置复活为false
        revivable = false;
        //变色锁定状态为false
        colorCrystal = false;
        //玩家倍数为1
        this.multiplier = 1;
    }

    //每帧更新玩家属性
    public void UpdateAttribute() {
        //能量恢复时间计算
        energyRecoverTime -= Time.deltaTime;
        //当时间小于0，每1秒增加1点能量
        if (energyRecoverTime < 0) {
            // When the timer drops below 0 it adds one point and is reset to 1, so regeneration is
            // about one point per second. Any overshoot is dropped.
            this.Energy++;
            energyRecoverTime = 1;
        }
    }

    //血量获取与设置
    public int Armor {
        get {
            return this.armor;
        }
        set {
            this.armor = value;
            //剩余0或1点血时，切换玩家衣服
            Player.self.ChangeClothes(Mathf.Min(value, 1));
        }
    }

    //能量获取与设置，设置范围要在0～100之间
    public float Energy {
        get {
            return this.energy;
        }
        set {
            // Clamp keeps energy within 0 to 100, so the per-second increment stops at 100.
            this.energy = Mathf.Clamp(value, 0, 100);
        }
    }

    //金币获取与设置，改变量乘以玩家倍数后加上游戏时间即系数x游戏秒数
    public int CurCoin {
        get {
            return this.curCoin;
        }
        set {
            // The setter works on the change from the current coins, and the score line reads
            // curCoin before it is updated. Example: setting 10 while holding 7, with multiplier 2
            // and playTime 5, adds 3*2*5=30 to the score and 6 coins, so coins end at 13, not 10.
            this.CurScore += (value - curCoin) * this.multiplier * Player.self.playTime;
            this.curCoin += (value - curCoin) * this.multiplier;
        }
    }

    //分数获取与设置
    public float CurScore {
        get {
            return this.curScore;
        }
        set {
            this.curScore = value;
        }
    }

    //距离获取与设置
    public float CurDistance {
        get {
            return this.curDistance;
        }
        set {
            this.curDistance = value;
        }
    }

    //变色状态获取与设置
    public bool ColorCrystal {
        get {
            return this.colorCrystal;
        }
        set {
            this.colorCrystal = value;
        }
    }

    //是否可以复活获取与设置
    public bool Revivable {
        get {
            return this.revivable;
        }
        set {
            this.revivable = value;
        }
    }

    //倍数获取与设置
    public int Multiplier {
        get {
            return this.multiplier;
        }
        set {
            this.multiplier = value;
        }
    }
}
