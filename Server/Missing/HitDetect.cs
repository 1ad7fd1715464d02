/*
 * Scores candidate shots against one hit point. EvaluateCandidate works out, for one shot, how far
 * the hit is from the gun, how far it lies off the gun's aim sideways and vertically, and whether
 * it falls inside a half-metre target's angle; BatchDetect then takes the candidate with the
 * smallest combined miss and copies its figures into the result. The DetectAttacker functions fill
 * only the distance and angle weights of an AttackResult. Angles are in degrees, yaw is taken in
 * the x-y plane and z is height.
 */
using System;

// Hit detection: which shot, from where and aimed how, best explains a hit at a point.
public struct DamageSrcData { public ulong timeStamp; public float x, y, z; }

public struct AttackSrcData { public ulong timeStamp; public float x, y, z, speed, gunYaw, gunPitch; }

public struct AttackerWeightData { public float distance; public float angle; }

public struct AttackResult { public AttackSrcData src; public AttackerWeightData weight; }

public static class DetectAttacker
{
    public static void WeightFunc_Distance(DamageSrcData dmg, ref AttackResult res)
    {
        res.weight.distance = HitDetectModel.Dist(dmg.x - res.src.x, dmg.y - res.src.y, dmg.z - res.src.z);
    }

    // degrees between the gun's yaw and the direction from the gun to the hit
    public static void WeightFunc_Angle(DamageSrcData dmg, ref AttackResult res)
    {
        res.weight.angle = Math.Abs(HitDetectModel.YawDiff(dmg, res.src));
    }
}

public static class HitDetectModel
{
    public struct CandidateResult
    {
        public string Key;
        public int AttackerTid;
        public float YawDistance, PitchDistance, Angle, BulletDistance, RobotDistance;
        public float SectorScore, YawDistanceScore, ShiftAngleStandard, NewModelAngleDiff, NewModelAngleTolerance;
        public bool PassedNewModel;
    }

    public struct BatchDetectResult
    {
        public bool Found;
        public string MatchedKey, DetectDetail;
        public int AttackerTid, DetectType;
        public float YawDistance, PitchDistance, Angle, BulletDistance, RobotDistance;
        public float SectorScore, YawDistanceScore, ShiftAngleStandard;
        public bool FromNewModel;
    }

    internal static float Dist(float dx, float dy, float dz) { return (float)Math.Sqrt(dx * dx + dy * dy + dz * dz); }

    /// <summary>
    /// Bearing from gun to hit minus gunYaw, wrapped by adding 540 and taking modulo 360: bearing
    /// 170 and gunYaw -170 give (340 + 540) % 360 - 180 = -20. C#'s % keeps a negative sign, so the
    /// result stays in [-180, 180) only while gunYaw is below bearing + 540.
    /// </summary>
    internal static float YawDiff(DamageSrcData d, AttackSrcData a)
    {
        double yaw = Math.Atan2(d.y - a.y, d.x - a.x) * 180 / Math.PI;
        return (float)((yaw - a.gunYaw + 540) % 360 - 180);
    }

    public static CandidateResult EvaluateCandidate(DamageSrcData d, AttackSrcData a, string key, int attackerTid, int bulletType)
    {
        var r = new CandidateResult { Key = key, AttackerTid = attackerTid };
        r.RobotDistance = Dist(d.x - a.x, d.y - a.y, d.z - a.z);
        r.Angle = YawDiff(d, a);
        // Sideways miss: distance times the sine of the yaw difference, so 10 m at 30° gives 5 m.
        r.YawDistance = Math.Abs(r.RobotDistance * (float)Math.Sin(r.Angle * Math.PI / 180));
        double pitch = Math.Atan2(d.z - a.z, Dist(d.x - a.x, d.y - a.y, 0)) * 180 / Math.PI;
        // Vertical miss, the same way, from the hit's elevation above the gun minus gunPitch.
        r.PitchDistance = Math.Abs(r.RobotDistance * (float)Math.Sin((pitch - a.gunPitch) * Math.PI / 180));
        r.BulletDistance = Dist(r.YawDistance, r.PitchDistance, 0);
        // the tolerance is the angle a target of 0.5 m half width takes at that distance
        r.NewModelAngleTolerance = (float)(Math.Atan2(0.5, Math.Max(r.RobotDistance, 0.01)) * 180 / Math.PI);
        r.NewModelAngleDiff = Math.Abs(r.Angle);
        // At 10 m the tolerance is about 2.86°, so a 2° yaw error passes and 5° fails; the 0.01 m
        // floor keeps a hit at the gun itself from dividing by zero and gives it about 88.85°.
        r.PassedNewModel = r.NewModelAngleDiff <= r.NewModelAngleTolerance;
        r.ShiftAngleStandard = r.NewModelAngleTolerance;
        // 1 for a shot straight through the hit, 0.5 at a 1 m sideways miss.
        r.YawDistanceScore = 1 / (1 + r.YawDistance);
        r.SectorScore = r.PassedNewModel ? 1 : 0;
        return r;
    }

    // the candidate whose shot passes nearest the hit
    public static BatchDetectResult BatchDetect(DamageSrcData d, CandidateResult[] cands, int bulletType)
    {
        var res = new BatchDetectResult();
        int best = -1;
        // On equal distances the earlier candidate stays; an empty array returns Found false with
        // every other field at its default.
        for (int i = 0; i < cands.Length; i++)
            if (best < 0 || cands[i].BulletDistance < cands[best].BulletDistance)
                best = i;
        if (best < 0)
            return res;
        var c = cands[best];
        res.Found = true; res.MatchedKey = c.Key; res.AttackerTid = c.AttackerTid;
        res.YawDistance = c.YawDistance; res.PitchDistance = c.PitchDistance; res.Angle = c.Angle;
        res.BulletDistance = c.BulletDistance; res.RobotDistance = c.RobotDistance; res.FromNewModel = c.PassedNewModel;
        res.SectorScore = c.SectorScore; res.YawDistanceScore = c.YawDistanceScore; res.ShiftAngleStandard = c.ShiftAngleStandard;
        // Type 1 when the best candidate passed the angle test, 2 otherwise.
        res.DetectType = c.PassedNewModel ? 1 : 2;
        res.DetectDetail = "{\"matchedIdx\":" + best + ",\"candidateCount\":" + cands.Length + "}";
        return res;
    }
}
