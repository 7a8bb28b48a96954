using System;
using System.Collections;
namespace CNefProx
{
    class NefProx
    {
        private int jInput;
        private int jOutput;
	private int rule;
        private LearningSet lSet;
        private double Error;
        private double[] errors;
	private bool isBatch;
	private int maxepoch=2000;
	private int chgepoch=100;
	private double alfa;
	private int minepoch;
	private double minerror;
	public double[,] mean;
	public double sigma_a=.01;
	public double sigma_b=.01;
	public double sigma_c=.01;
	public double sigma_d=.01;
	public static bool tn_min=true;
	public uInput[] iUnit;
	public uOutput[] oUnit;
	public ArrayList pats= new ArrayList();
	public ArrayList RuleBase = new ArrayList();
	
	public NefProx ()
	{
		Rule = 0;
	}
	
	public NefProx(int jInput, int jOutput, ArrayList preRule)
	{
		JInput = jInput;
		JOutput = jOutput;
		Rule = preRule.Count;
		RuleBase = preRule;
		for(int i=0; i<Rule; i++)
			pats.Add(0);
	}
	
	public  NefProx(int jInput,int jOutput)
	{
		JInput = jInput;
		JOutput = jOutput;
		Rule = 0;
	}
	
	//accessor methode
	public int MinEpoch
	{
		get	{ 	return minepoch;	}
		set	{	minepoch = value;	}
	}
	
	public int MaxEpoch
	{
		get	{	return maxepoch;	}
		set	{	maxepoch = value;	}
	}
	
	public int ChgEpoch
	{
		get	{	return chgepoch;	}
		set	{ 	chgepoch = value;	}
	}
	
	public double MinError
	{
		get	{	return minerror;	}
		set	{	minerror = value;	}
	}
	
	public double Alfa
	{
		get	{	return alfa;	}
		set	{	alfa = value;
					sigma_a=sigma_b=sigma_c=sigma_d = value;
					}
	}
	
	public bool IsBatch
	{
			get { return isBatch;	}
			set { isBatch = value;	}
	}
	
	public static bool TnormMin
	{
			get {	return tn_min;	}
			set {	tn_min = value;	}
	}
	public int JInput
	{
			get{	return jInput;}
			set{
				jInput = value;
				iUnit = new uInput[value];	}
	}
	public int JOutput
	{
		get	{	return jOutput;}
		set	{
				jOutput = value;
				oUnit = new uOutput[value];
				errors = new double [value];
		}
	}
		
	public int Rule
	{
		get	{	return rule;	}
		set	{	rule = value;	}
	}
	
	public LearningSet LSet
	{
		get	{	return lSet;}
		set	{	lSet = value;	}
	}
	
	public static void Main(string[] args)
	{
		//masukan training set
		//input
		double[,] input_training = new double[,] { { 0.947869, 1.065921, 1.135167, 1.139256 }, { 0.944657, 1.100647, 1.129238, 1.145032 } };
		
		//output
		double[,] output_training = new double[,] { { 1.051655}, {1.004876 } };
		
		//inisialisasi NefProx
		NefProx Mamdani4x1= new NefProx(4,1);
		
		//menambahkan input output pola pelatihan
		Mamdani4x1.addLearningSet(input_training,output_training);
		
		//menginisialisasi partisi masukan
		FuzzyPartition[] iP = new FuzzyPartition[Mamdani4x1.JInput];
		FuzzyPartition[] oP = new FuzzyPartition[Mamdani4x1.JOutput];
		for(int i=0; i<Mamdani4x1.JInput; i++)
		{
			iP[i] = new FuzzyPartition(7, FuzzyPartition.FuzzyForm.Triangle);	
		}
		oP[0] = new FuzzyPartition(7, FuzzyPartition.FuzzyForm.Triangle);
		
		// menambahkan nilai awal parisi fuzzy masukan yang telah dibuat sebelumnya
		Mamdani4x1.addProperties(iP, oP);
		
		//melakukan pelatihan
		Mamdani4x1.Train();
		
		//setelah pelatihan selesai pecobaan pembangkitan output
		double[] p_test = new double[]{ 0.947869, 1.065921, 1.135167, 1.139256 };
		double[] p_test_output = Mamdani4x1.Generate_Output(p_test);
		Console.WriteLine("hasil output "+p_test_output[0]);

		for(int i=0; i<Mamdani4x1.JInput; i++)
		{
			Console.WriteLine("input partition");
			for(int k=0; k<Mamdani4x1.iUnit[i].InProp.JLing; k++)
			{
				Console.Write("a :"+Mamdani4x1.iUnit[i].InProp.fuzzySet[k].a);
				Console.Write(" b :"+Mamdani4x1.iUnit[i].InProp.fuzzySet[k].b);
				Console.Write(" c :"+Mamdani4x1.iUnit[i].InProp.fuzzySet[k].c);
				Console.Write(" d :"+Mamdani4x1.iUnit[i].InProp.fuzzySet[k].d);
				Console.Write(" ls :"+Mamdani4x1.iUnit[i].InProp.fuzzySet[k].ls);
				Console.Write(" rs :"+Mamdani4x1.iUnit[i].InProp.fuzzySet[k].rs);
				Console.WriteLine();
				
			}
		}
		
		for(int i=0; i<Mamdani4x1.JOutput; i++)
		{
			Console.WriteLine("output partition");
			for(int k=0; k<Mamdani4x1.oUnit[i].OutProp.JLing; k++)
			{
				Console.Write("a :"+Mamdani4x1.oUnit[i].OutProp.fuzzySet[k].a);
				Console.Write(" b :"+Mamdani4x1.oUnit[i].OutProp.fuzzySet[k].b);
				Console.Write(" c :"+Mamdani4x1.oUnit[i].OutProp.fuzzySet[k].c);
				Console.Write(" d :"+Mamdani4x1.oUnit[i].OutProp.fuzzySet[k].d);
				Console.Write(" ls :"+Mamdani4x1.oUnit[i].OutProp.fuzzySet[k].ls);
				Console.Write(" rs :"+Mamdani4x1.oUnit[i].OutProp.fuzzySet[k].rs);
				Console.WriteLine();
				
			}
		}
	}
	
	public void addLearningSet(double[,] inp, double[,] outp)
	{
		lSet = new LearningSet(JInput,JOutput, inp.GetLength(0));
		lSet.input = inp;
		lSet.output = outp;
		lSet.CreatePattern();
	}
	public void addProperties(FuzzyPartition[] inp, FuzzyPartition[] outp)
	{
		for(int i=0; i<inp.Length; i++)
		{
			iUnit[i] = new uInput(inp[i]);
		}
		for(int i=0; i<outp.Length; i++)
		{
			oUnit[i] = new uOutput(outp[i]);
		}
	}
	
	//mengubah dari array multidimensi menjadi array 1 dimensi
	private double[] CopyArrayLine(double[,] Pattern, int line)
	{
		double[] dummy = new double[Pattern.GetLength(1)];
		for (int i=0; i<Pattern.GetLength(1); i++)
		{
			dummy[i] = Pattern[line,i];
		}
		return dummy;
	}
	
	//mereset atau mengatur ulang MF dari Output lingvar
	private void Reset_Mamdani_Output()
	{
		for(int i=0; i<jOutput; i++)
		{
			oUnit[i].OutProp.Reset_MF();
		}
	}
	//mereset fungsi Error
	private void Nefprox_Reset_Delta()
	{
		for(int i=0; i<JInput; i++)
		{
			iUnit[i].InProp.Reset_Delta();
		}
		for(int i=0; i<JOutput; i++)
		{
			oUnit[i].OutProp.Reset_Delta();
		}
	}
	
	//fungsi antecedent dengan T-norm
	//mencari firing strengh atau rule firing
	private void Compute_Mamdani_RuleFulFillment()
	{
		foreach(uRule R in RuleBase)
		{
			double RuleMF=1;
			int[] antecedent = R.antecedent;
			int[] conclusion = R.conclusion;
			for (int i=0; i<JInput; i++)
			{
				if(antecedent[i]>=0)
				{
					RuleMF = uRule.Compute_TNorm(RuleMF,iUnit[i].InProp.fuzzySet[antecedent[i]].MF, TnormMin);
				}
			}
			R.MF = RuleMF;
			for(int j=0; j<JOutput;j++)
			{
				if(RuleMF>0)
				{
					oUnit[j].OutProp.fuzzySet[conclusion[j]].MF = uOutput.Compute_SNorm(RuleMF, oUnit[j].OutProp.fuzzySet[conclusion[j]].MF);
				}
			}
		}
	}
	

	private void Create_Mamdani_Rule()
	{
		mean = new double[Math.Max(lSet.dataset,Rule),JOutput];
		for(int i=0; i<lSet.dataset; i++)// untuk semua data set
		{
			double[] inpatterns = CopyArrayLine(lSet.input,i);
			for(int j=0; j<JInput;j++)
			{
				iUnit[j].InProp.Compute_Pattern_Membership(inpatterns, j);
			}
			uRule NewRule = new uRule(JInput,JOutput);
			for(int j=0; j<JInput;j++)
			{
				NewRule.imaxs[j]=iUnit[j].InProp.Find_Best_Pattern();
			}
			bool found = false;
			for( int j=0; !found && j<Rule;j++)
			{
				int k=0;
				found = true;
				while(found && k<JInput)
				{
					found = found & (NewRule.imaxs[k]==((uRule)RuleBase[j]).antecedent[k]);
					k++;
				}
				if(found)
				{
					for(int k2=0; k2<JOutput; k2++)
					{
						mean[j,k2] += lSet.output[i,k2];
					}
					pats[j] = (int)pats[j] +1;
				}
			}
			if(!found && Rule<lSet.dataset)
			{
				double[] outpatterns = CopyArrayLine(lSet.output,i);
				for(int j=0; j<JOutput; j++)
				{
					oUnit[j].OutProp.Compute_Pattern_Membership(outpatterns,j);
				}
				
				for(int j=0;j<JOutput; j++)
				{
					NewRule.omaxs[j] = oUnit[j].OutProp.Find_Best_Pattern();
				}
				for(int j=0;j<JInput; j++)
				{
					NewRule.antecedent[j] = NewRule.imaxs[j];
				}
				for(int j=0;j<JOutput; j++)
				{
					NewRule.conclusion[j] = NewRule.omaxs[j];
				}
				
				for(int j=0;j<JOutput; j++)
				{
					mean[Rule,j] += lSet.output[i,j];
				}
						
				RuleBase.Add(NewRule);
				pats.Add(1);
				Rule ++;
			}
		}
				
		//pembuatan aturan dari mean yang di hitung
		for(int i=0; i<Rule; i++)
		{
			if((int)pats[i]==0)
				continue;
			for(int j=0; j<JOutput; j++)
			{
				mean[i,j] = mean[i,j]/(int)pats[i];
			}
			double[] outpatterns= CopyArrayLine(mean,i);
			for (int j=0; j<JOutput;j++)
			{
				oUnit[j].OutProp.Compute_Pattern_Membership(outpatterns, j);
			}
		
			for(int j=0; j<JOutput;j++)
			{
				int oldout;
				int newout= oUnit[j].OutProp.Find_Best_Pattern();
				oldout =((uRule)RuleBase[i]).conclusion[j];
				if(newout!=oldout)
				{
					((uRule)RuleBase[i]).conclusion[j] = newout;
				}
			}
		}
	}
	
	
	//menghitung Error
	private double Compute_Mamdani_Error(int x)
	{
		double err=0;
		for(int i=0; i< JOutput; i++)
		{
			errors[i] = lSet.output[x,i]- oUnit[i].Output;
			err += Math.Pow(errors[i],2);
		}
		return err;
	}
	//menghitung total perambatan maju
	private double Mamdani_Propagate(int x)
	{
		double[] inpatterns = CopyArrayLine(LSet.input, x);
		
		for (int i=0; i<JInput; i++)
		{
			iUnit[i].InProp.Compute_Pattern_Membership(inpatterns,i);
		}
		Reset_Mamdani_Output();
		Compute_Mamdani_RuleFulFillment();
		
		for(int i=0; i<jOutput; i++)
		{
			oUnit[i].Defuzz();
		}
		
		double error_pat = Compute_Mamdani_Error(x);
		Error += error_pat;
		return error_pat;
	}
	
	//adaptasi proses
	private void Nefprox_Adapt(int norm)
	{
		for(int i=0; i<JInput; i++)
		{
			iUnit[i].InProp.Adapt_LingVar(norm);
		}
		for(int i=0; i<JOutput; i++)
		{
			oUnit[i].OutProp.Adapt_LingVar(norm);
		}
	}
	
	//fungsi ini tidak mengubah w,tetapi menghitung nilai sample dan perubah yang sesuai dengan w
	private void Nefprox_Compute_Delta(double[] inPats, double[] outPats)
	{
		double delta=0;
		for(int i=0; i<jOutput; i++)
		{
			oUnit[i].OutProp.Compute_Pattern_Membership(outPats,i);
		}
		foreach(uRule R in RuleBase)
		{
			if(R.MF>0)
			{
				R.Error = 0;
				//output proses
				for(int j=0; j<JOutput; j++)
				{
					int maxid = R.conclusion[j];
					double deriv = (2*oUnit[j].OutProp.fuzzySet[maxid].MF-1)*Math.Abs(errors[j]);
					R.Error += deriv;
					switch(oUnit[j].OutProp.Form)
					{
						case FuzzyPartition.FuzzyForm.Triangle		:
						deriv = deriv*(oUnit[j].OutProp.fuzzySet[maxid].c-oUnit[j].OutProp.fuzzySet[maxid].a)*R.MF;
						delta = sigma_b*errors[j]*(oUnit[j].OutProp.fuzzySet[maxid].c-oUnit[j].OutProp.fuzzySet[maxid].a)* (1-oUnit[j].OutProp.fuzzySet[maxid].MF)*R.MF;
						if(oUnit[j].OutProp.fuzzySet[maxid].MF>0)
						{
							oUnit[j].OutProp.fuzzySet[maxid].D_a += (sigma_a*deriv + delta);
							oUnit[j].OutProp.fuzzySet[maxid].D_c += (-sigma_c*deriv + delta);
							oUnit[j].OutProp.fuzzySet[maxid].D_b += (delta);
						}
						else
						{
							oUnit[j].OutProp.fuzzySet[maxid].D_b += delta;
							if(oUnit[j].OutProp.Asym)
							{
								if (outPats[j]>oUnit[j].OutProp.fuzzySet[maxid].b)
								{
									oUnit[j].OutProp.fuzzySet[maxid].D_a += (sigma_a*deriv + delta);
									oUnit[j].OutProp.fuzzySet[maxid].D_c += (sigma_c*deriv + delta);
								}
								else
								{
									oUnit[j].OutProp.fuzzySet[maxid].D_a += (-sigma_a*deriv + delta);
									oUnit[j].OutProp.fuzzySet[maxid].D_c += (-sigma_c*deriv + delta);
								}
							}
							else
							{
								oUnit[j].OutProp.fuzzySet[maxid].D_a += (sigma_a*deriv + delta);
								oUnit[j].OutProp.fuzzySet[maxid].D_c += (-sigma_c*deriv + delta);
							}								
						}
						break;
					case FuzzyPartition.FuzzyForm.Trapezoid	: break;
					case FuzzyPartition.FuzzyForm.Gaussian	:
						deriv = deriv*oUnit[j].OutProp.fuzzySet[maxid].a;
						delta = sigma_b*errors[j]*oUnit[j].OutProp.fuzzySet[maxid].a*(1-oUnit[j].OutProp.fuzzySet[maxid].MF)*R.MF;
						oUnit[j].OutProp.fuzzySet[maxid].D_b += delta;
						oUnit[j].OutProp.fuzzySet[maxid].D_a = 0;
						break;
					}
				}
				R.Error = R.Error * R.MF * (1- R.MF);
				
				//input proses
				for (int j=0;j<JInput; j++)
				{
					int maxid = R.antecedent[j];
					switch(iUnit[j].InProp.Form)
					{
						case FuzzyPartition.FuzzyForm.Triangle	:
						double deriv = R.Error*(iUnit[j].InProp.fuzzySet[maxid].c - iUnit[j].InProp.fuzzySet[maxid].a)*(1-iUnit[j].InProp.fuzzySet[maxid].MF);
						delta = sigma_b*deriv*Sgn (inPats[j]-iUnit[j].InProp.fuzzySet[maxid].b);
						if(!iUnit[j].InProp.Asym || inPats[j]<= iUnit[j].InProp.fuzzySet[maxid].b)
						{
							iUnit[j].InProp.fuzzySet[maxid].D_a += (-sigma_a*deriv + delta);
						}
						if(!iUnit[j].InProp.Asym || inPats[j] >= iUnit[j].InProp.fuzzySet[maxid].b)
						{
							iUnit[j].InProp.fuzzySet[maxid].D_c += (sigma_c*deriv + delta);
						}
						iUnit[j].InProp.fuzzySet[maxid].D_b += delta;
						break;
					case FuzzyPartition.FuzzyForm.Trapezoid	: break;
					case FuzzyPartition.FuzzyForm.Gaussian	:
						deriv = R.Error*iUnit[j].InProp.fuzzySet[maxid].a*(1-iUnit[j].InProp.fuzzySet[maxid].MF);
						delta = sigma_b*deriv*Sgn(inPats[j]-iUnit[j].InProp.fuzzySet[maxid].b);
						iUnit[j].InProp.fuzzySet[maxid].D_a += sigma_a*deriv;
						iUnit[j].InProp.fuzzySet[maxid].D_b += delta;
						break;
					}
				}
				
			}
		}
		
	}
	private int Sgn(double x)
	{
		int res;
		if(x<0)
		{
			res = -1;
		}
		else if (x==0)
		{
			res=0;
		}
		else
		{
			res = 1;
		}
		return res;
	}
	//proses pelatihan
	private int Nefprox_Training()
	{
		bool finish = false;
		int epoch_count=0;
		int old_state=0;
		int dist_state=0;
		int best_epoch=0;
		double best_error=0;
		double old_error=0;
		
		Nefprox_Reset_Delta();
		
		Error = 0;
		while(!finish)
		{
			epoch_count++;
			Error = 0;
			for(int dataset = 0; dataset<lSet.dataset; dataset++) //untuk setiap titik data
			{
				Mamdani_Propagate(dataset);
				double[] inpats = CopyArrayLine(LSet.input, dataset);
				double[] outpats = CopyArrayLine(LSet.output,dataset);
				
				Nefprox_Compute_Delta(inpats,outpats);
				
				if(!isBatch)
				{
					Nefprox_Adapt(1);
					Nefprox_Reset_Delta();
				}
			}
			Error = Math.Sqrt(Error/(LSet.dataset*JOutput));
			if(isBatch)
			{
				Nefprox_Adapt(lSet.dataset);
				Nefprox_Reset_Delta();
			}
			if(epoch_count==1) //pelatihan pertama
			{
				best_error = Error;
				old_error = Error;
				best_epoch =1;
			}
			else
			{
				// simpan kondisi bobot terbaik
				if(best_error>Error)
				{
					best_error = Error;
					best_epoch = epoch_count;	
				}
				if(old_error<Error)  //mengembangkan error
				{
					old_state <<=1;
					old_state++;
				}
				else // jika tidak berkembang
				{
					old_state<<=1;
				}
				if(epoch_count - dist_state >=4)
				{
					old_state &=0xf;
					if(old_state==0)
						{
							sigma_a *= 1.1;
							sigma_b *= 1.1;
							sigma_c *= 1.1;
							sigma_d *= 1.1;
						}
						else if(old_state == 0x0f || old_state==0x0b || old_state ==0x07 || old_state ==0x03 || old_state==0x05)
						{
							sigma_a *= .9;
	   						sigma_b *= .9;
            					sigma_c *= .9;
            					sigma_d *= .9;
						}
					dist_state = epoch_count;
				}
			}
			old_error = Error;
			finish = ((!(Error>minerror) || epoch_count>maxepoch || (epoch_count-best_epoch)>chgepoch) && epoch_count>minepoch) ? true: false;
		}
		//perulangan selesai
		return epoch_count;
	}
	
		

	//tes input output 
	private  void Mamdani_Test_Pattern()
	{
		for(int i=0; i<lSet.dataset;i++)
		{
			Mamdani_Propagate(i);
			for(int j=0; j<JOutput; j++)
			{
				Console.WriteLine("test pattern"+lSet.output[i,j]+" "+ oUnit[j].Output+" "+(lSet.output[i,j]- oUnit[j].Output));
			}
		}
	}
	
	public void Train()
	{
		if (lSet.input.Length<=0 || lSet.output.Length <=0)
		{
			throw new IndexOutOfRangeException("tidak ada input atau output pattern");
		}
		
		//membuat parisi inputlingvar pada pola input
		for(int i=0; i<JInput; i++)
		{
			iUnit[i].InProp.Create_LingVar(LSet.input,i);
		}
		//membuat parisi outputlingvar pada pola onput
		for(int i=0; i<JOutput; i++)
		{
			oUnit[i].OutProp.Create_LingVar(LSet.output,i);
		}
		
		//membuat aturan
		Create_Mamdani_Rule();
		//melatih fuzzy i/o set
		Nefprox_Training();
		
		Mamdani_Test_Pattern();
		
	}
	
	private  double[] Compute_Mamdani_Output()
	{
		double[] gen_output = new double[JOutput];
		for(int i=0; i<JOutput; i++)
		{
			oUnit[i].Defuzz();
			gen_output[i] = oUnit[i].Output;
		
		}
		return gen_output;
	}
	
	public double[] Generate_Output(double[] input)
	{
		for(int i=0; i<JInput; i++)
		{
			iUnit[i].InProp.Compute_Pattern_Membership(input,i);
		}
		Reset_Mamdani_Output();
		Compute_Mamdani_RuleFulFillment();
		return Compute_Mamdani_Output();
	}
	
	
  }

 class uInput
   {
	private double input;
	private FuzzyPartition inputProp;
	public uInput(FuzzyPartition i)
	{
		InProp = i;
	}
	public double Input //akses methode properti
	{
		get {	return input;	}
		set {	input = value;	}
	}
	public FuzzyPartition InProp
	{
		get	{	return inputProp;	}
		set	{	inputProp = value;	}
	}
   }


    class LearningSet
  {
	 //jumlah data
	public int dataset;
	
	//pola input output
	 public double[,] input;
	 public double[,] output;
	 
	 //pola pembelajaran
	 public double[,] PatternPats;
	 public double[] PatternMean;
	 public double[] PatternStdDev;
	 
	 public LearningSet(int jInput, int jOutput, int dataSet)
	 {
		int total = jInput + jOutput;
		
		input = new double[dataSet, jInput];
		output = new double[dataSet, jOutput];
		
		PatternPats = new double[dataSet, total];
		PatternMean = new double[total];
		PatternStdDev = new double[total];
		dataset = dataSet;
	 }
	 
	 public void CreatePattern()
	 {
		if(input.GetLength(0) != output.GetLength(0))
		{
			throw new IndexOutOfRangeException("jumlah data set output dan input tidak sama");
		}
		
		int jInput = input.GetLength(1);
		int jOutput = output.GetLength(1);
		//menginputkan semua set data kedalm matrik 2 dimensi
		for(int i=0; i<dataset; i++)
		{
			for(int j=0; j<jInput; j++)
			{
				PatternPats[i,j] = input[i,j];
				PatternMean[j] += input[i,j];
			}
			for(int j=0; j<jOutput; j++)
			{
				PatternPats[i,j+jInput] = output[i,j];
				PatternMean[j+jInput] += output[i,j];
			}
		}
		//menghitung rata-rata nilai dari total pola
		for(int i=0; i<PatternMean.Length; i++)
		{
			PatternMean[i] /= dataset;
		}
		// menghitung standar deviasi
		for(int i=0; i<dataset; i++)
		{
			for (int j=0; j<PatternStdDev.Length; j++)
			{
				PatternStdDev[j] += Math.Pow(PatternMean[j]-PatternPats[i,j],2);
			}
		}
		for(int j=0; j<PatternStdDev.Length; j++)
		{
			PatternStdDev[j] = Math.Sqrt(PatternStdDev[j]/dataset);
		}
	 }
	 
  }
  
    class FuzzyPartition
  {
	//fuzzy partition
	public enum FuzzyForm
	{
		Triangle,
		Trapezoid,
		Gaussian,
	}
	
	public bool Asym
	{
		get	{	return (Form == FuzzyForm.Triangle && asym)?true:false;	}
		set
		{
			if(Form == FuzzyForm.Triangle)
			{
				asym = value;
			}
			else
			{
				asym = false;
			}
		}
	}
	
	private FuzzyForm form;
	private bool noPass = true;
	private bool asym = true;
	private int jLing;
	private double lower;
	private double upper;
	private double gaus;
	public FuzzySet[] fuzzySet;
	//untuk variable linguistik
	public string[] lingString;
	
	//constructor
	public FuzzyPartition(int jLing, FuzzyForm form)
	{
		Form = form;
		JLing = jLing;
		fuzzySet = new FuzzySet[jLing];
		lingString = new string[jLing];
		for(int i=0; i<jLing; i++)
		{
			fuzzySet[i] = new FuzzySet();
		}
	}
	
	//akses method	
	public int JLing
	{
		get	{	return jLing;}
		set	{	jLing = value;}	
	}
	
	public FuzzyForm Form
	{
		get	{	return form;}
		set	{	form = value;}	
	}
	//lower bound
	public double Lower
	{
			get	{ return lower; }
	}
	//upper bound
	public double Upper
	{
			get	{ return upper;	}
	}
	
	public double GF
	{
		get
		{	
			if(Form == FuzzyForm.Gaussian)
			{

			return gaus;
			}
			else 
			{
			return 0;
			}
		}
		set
		{
			if(Form == FuzzyForm.Gaussian)
			{
			gaus = value;
			for(int i=0; i<JLing;i++)
			{
				fuzzySet[i].gf = value;
			}
			}
		}
	}
	
	// untuk mengambil nilai dari array bentuk matik 2 dimensi ke dalam array 1 dimensi
	public static double[] CopyArray(double[,] array, int cols)
	{
		double[] pat = new double[array.GetLength(0)];
		for (int i=0; i<array.GetLength(0);i++)
		{
			pat[i]+= array[i,cols];
		}
		return pat;
	}
	
	//fungsi menginisialisasi nilai upperbound dan lower dari pola pelatihan yang di berikan
	private void getLowerUpper(double[] pattern)
	{
		//inisialisasi lower dan upper dengan nilai awal
		double LBound = pattern[0];
		double UBound = pattern[0];
		double i;
		for(int k=1; k<pattern.Length; k++)
		{
			i = pattern[k];
			if(i>UBound)
			{
				UBound = i;
			}
			if (i<LBound)
			{
				LBound = i;
			}
		}
		upper = UBound;
		lower = LBound;
	}
	
	//fungsi create_LingVar  menciptakan variabel linguistik dan fungsi keanggotannya.
	//nilai awal adalah nilai masukan pada training set
	//menetukan parisi dari pola pelatihan, mentukan upper dan lower
	public void Create_LingVar(double[,] pattern, int index)
	{
		double[] pats = CopyArray(pattern,index);
		 getLowerUpper(pats);
		//melakukan partisi tergantung lokasi parameter
		 MakePartition();
	}
	//partisi dari pola pembelajaran
	private void MakePartition()
	{
		double	width = Upper-Lower;
		double fuzz = 0;
		int i;
		switch(Form)
		{
		case FuzzyForm.Triangle		: width /=(JLing+1);
			break;
		case FuzzyForm.Trapezoid	: width /=(2*JLing-1);
			break;
		case FuzzyForm.Gaussian		: width /=(JLing-1);
			break;
		}
		fuzz = Lower;
		for(i=0;i<JLing;i++)
		{
			fuzzySet[i].MF = 0;
			switch(Form)
			{
			case FuzzyForm.Triangle : 
				fuzzySet[i].a = fuzz;
				fuzzySet[i].b = fuzz+width;
				fuzzySet[i].c = fuzz + 2*width;
				fuzzySet[i].d = 0;
				fuzzySet[i].ls = i==0? true : false;
				fuzzySet[i].rs = i==JLing-1?true:false;
				fuzz = fuzzySet[i].b;
				break;
			case FuzzyForm.Trapezoid: 
				fuzzySet[i].a = fuzz;
				if (i==0)
				{
				  fuzzySet[i].b = fuzz;
				  fuzzySet[i].c = fuzz + width;
				  fuzzySet[i].d = fuzz + 2*width;
				}
				else
				{
				  fuzzySet[i].b = fuzz + width;
				  fuzzySet[i].c = fuzz + 2*width;
				  fuzzySet[i].d = fuzz + 3*width;
				}
			        fuzzySet[i].ls = i==0? true : false;
				fuzzySet[i].rs = i==JLing-1?true:false;
				if(i==JLing-1)
				{
					fuzzySet[i].d = fuzzySet[i].c;
	
				}
				fuzz = fuzzySet[i].c;
				break;
			case FuzzyForm.Gaussian		:
				fuzzySet[i].a = width;
				fuzzySet[i].b = fuzz;
				fuzzySet[i].c = 0;
				fuzzySet[i].d = 0;
				fuzzySet[i].ls = i==0? true : false;
				fuzzySet[i].rs = i==JLing-1?true:false;
				fuzz += width;
				break;
			}
			
		}
	}

	//fungsi method Compute_Pattern_Membership: menghitung harga FM dan secara masukan
	public void Compute_Pattern_Membership(double[] inPattern, int index)
	{
		for(int i=0; i<JLing;i++)
		{
			fuzzySet[i].MF = fuzzySet[i].MF_Degree(inPattern[index],Form);
		}
	}
	//fungsi methode Find_Best_Pattern: mencari harga terbaik dari linguistik
	//untuk setiap fungsi keanggotan
	public int Find_Best_Pattern()
	{
		double maxValue = 0;
		int maxId = -1;
		for(int i=0; i<JLing; i++)
		{
			if (maxValue<fuzzySet[i].MF)
			{
				maxValue = fuzzySet[i].MF;
				maxId = i;
			}
		}
		 if(maxId<0)
		{
			throw new IndexOutOfRangeException("partisi tidak ada");
		}
		return maxId;
	}
	/*############reset Delta fungsi ########################## 
	############ methode menmagi error fungsi
	########################################################*/
	public void Reset_Delta()
	{
		for(int i=0; i<JLing; i++)
		{
			fuzzySet[i].D_a = 0;
			fuzzySet[i].D_b = 0;
			fuzzySet[i].D_c = 0;
			fuzzySet[i].D_d = 0;
		}
	}
	
	public void Reset_MF()
	{
		for(int i=0; i<JLing; i++)
		{
			fuzzySet[i].MF = 0;
		}
	}
	
	//adaptasi hasil akhir
	public void Adapt_LingVar(int norm)
	{
		// delta menggeser titik fuzzy 
		for(int i=0; i<JLing; i++)
		{
			fuzzySet[i].D_a /= norm;
			fuzzySet[i].D_b /= norm;
			fuzzySet[i].D_c /= norm;
			fuzzySet[i].D_d /= norm;
			double a = fuzzySet[i].a + fuzzySet[i].D_a;
			double b = fuzzySet[i].b + fuzzySet[i].D_b;
			double c = fuzzySet[i].c + fuzzySet[i].D_c;
			double d = fuzzySet[i].d + fuzzySet[i].D_d;
			switch(Form)
			{
			case FuzzyForm.Triangle:
				if(!(a>=Lower && a< b) || fuzzySet[i].ls)
				{
					fuzzySet[i].D_a = 0;
					a = fuzzySet[i].a;
				}
				if(!(c<=Upper && c > b) || fuzzySet[i].rs)
				{
					fuzzySet[i].D_c = 0;
					c = fuzzySet[i].c;
				}
				if(!(a<b && c > b))
				{
					fuzzySet[i].D_b = 0;
					b = fuzzySet[i].b;
				}
				if(noPass && i>0)
				{
					if (a<fuzzySet[i-1].a)
					{
						fuzzySet[i].D_a = fuzzySet[i-1].a - fuzzySet[i].a;
						a = fuzzySet[i].a + fuzzySet[i].D_a;
					}
					if(b<fuzzySet[i-1].b)
					{
						fuzzySet[i].D_b = fuzzySet[i-1].b - fuzzySet[i].b;
						b = fuzzySet[i].b + fuzzySet[i].D_b;
					}
					if (c < fuzzySet[i-1].c)
					{
						fuzzySet[i].D_c = fuzzySet[i-1].c - fuzzySet[i].c;
						c = fuzzySet[i].c + fuzzySet[i].D_c;
					}
				}
				if (noPass && i < JLing-1)
				{
					if (a>fuzzySet[i+1].a)
					{
						fuzzySet[i].D_a = fuzzySet[i+1].a - fuzzySet[i].a;
						a = fuzzySet[i].a + fuzzySet[i].D_a;
					}
					if(b>fuzzySet[i+1].b)
					{
						fuzzySet[i].D_b = fuzzySet[i+1].b- fuzzySet[i].b;
						b = fuzzySet[i].b + fuzzySet[i].D_b;
					}
					if (c > fuzzySet[i+1].c)
					{
						fuzzySet[i].D_c = fuzzySet[i+1].c - fuzzySet[i].c;
						c = fuzzySet[i].c + fuzzySet[i].D_c;
					}
				}
				break;
			case FuzzyForm.Trapezoid:
				break;
			case FuzzyForm.Gaussian:
				if(a<= 0)
				{	
					fuzzySet[i].D_a = 0;
				}
				if(a> Upper-Lower)
				{
					fuzzySet[i].D_a = 0;
				}
				if(fuzzySet[i].ls || fuzzySet[i].rs)
				{
					fuzzySet[i].D_b = 0;
					b = fuzzySet[i].b;
				}
				if(noPass && i>0 && (b< fuzzySet[i-1].b))
				{
					fuzzySet[i].D_b = fuzzySet[i-1].b - fuzzySet[i].b;
				}
				if(noPass && i<jLing-1 && (b > fuzzySet[i+1].b))
				{
					fuzzySet[i].D_b = fuzzySet[i+1].b - fuzzySet[i].b;
				}
				break;
			}
			
			fuzzySet[i].a += fuzzySet[i].D_a;
			fuzzySet[i].b += fuzzySet[i].D_b;
			fuzzySet[i].c += fuzzySet[i].D_c;
			fuzzySet[i].d += fuzzySet[i].D_d;
		}
	}
  }
}
