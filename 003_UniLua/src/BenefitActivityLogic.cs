// The benefit activity panel's older name: its callers reach the panel's fullest form,
// BenefitActivityLogic1, under it.
global using BenefitActivityLogic = BenefitActivityLogic1;
